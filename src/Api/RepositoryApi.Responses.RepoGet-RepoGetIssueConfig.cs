using System;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Get a repository&#x27;s metadata.
        /// </summary>
        public partial class RepoGetApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetApiResponse
        {
#nullable disable annotations
            /// <summary>
            /// Logs a body that failed to parse at error level. The status goes in as the
            /// structured {code} value, so it stays a separate field rather than only part of the
            /// message text.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                // The exception is passed as its own argument so the entry keeps the exception and
                // its stack trace, not just formatted text.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Gets the details of all commits
        /// </summary>
        public class RepoGetAllCommitsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetAllCommitsApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetAllCommitsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetAllCommitsApiResponse" /> class.
            /// </summary>
            public RepoGetAllCommitsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetAllCommitsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored without a null check. It is only used when TryOk or
                // TryConflict catches an exception, so it must be non-null for that path to
                // complete.
                Logger = logger;
            }

            #region Http 200: Commit
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Commit
            /// </summary>
            public System.Collections.Generic.List<Mivaza.Net.Model.Commit> Ok()
            {
                // Only an exact 200 counts. Any other code returns null without touching the body,
                // including other success codes such as 201 or 204.
                if (!IsOk)
                    return null;
                // Parses RawContent again on every call and caches nothing, so two calls return
                // two separate lists. A body of the JSON literal null gives null, and malformed
                // JSON throws JsonException.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Commit>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.Commit> result)
            {
                // Set first because an out parameter must be assigned on every path. It also means
                // a throwing parse leaves null behind, never a half-built value.
                result = null;

                // Catches every exception type, not only JsonException, so TryOk does not throw
                // for a bad body. The failure shows only in the log and the false return.
                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Labelled OK because Ok only parses when the status is 200, so any exception
                    // caught here came from a 200 body.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // The pattern is only a null test, and typedContent is never read. False covers
                // three cases: status not 200 (nothing logged), parse failure (logged), and a body
                // of null (nothing logged).
                return result is System.Collections.Generic.List<Mivaza.Net.Model.Commit> typedContent;
            }
            #endregion Http 200: Commit

            #region Http 404: notFound
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: notFound

            #region Http 409: Conflict
            /// <summary>
            /// Returns true when the status code is Conflict
            /// </summary>
            public bool IsConflict => 409 == (int)StatusCode;
            /// <summary>
            /// APIError is error format response
            /// </summary>
            public Mivaza.Net.Model.APIError Conflict()
            {
                // Reads a body only for a 409. For any other status it returns null, so it cannot
                // be used to read 404 bodies.
                if (!IsConflict)
                    return null;
                // Uses the same options as Ok but targets APIError, the error format for a 409.
                // This parse also repeats on every call.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.APIError>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryConflict(out Mivaza.Net.Model.APIError result)
            {
                result = null;

                try
                {
                    // A 200 response reaches this call and gets null back, so TryConflict returns
                    // false for it without logging.
                    result = Conflict();
                }
                catch (System.Exception e)
                {
                    // Labelled Conflict rather than OK so the log entry names the status whose
                    // body failed. This argument is the only thing in the entry that separates the
                    // two Try methods.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Conflict);
                }

                // True only for a non-null APIError. A 409 whose body is the literal null returns
                // false with nothing logged.
                return result is Mivaza.Net.Model.APIError typedContent;
            }
            #endregion Http 409: Conflict

#nullable disable annotations
            /// <summary>
            /// Shared by TryOk and TryConflict. Because both pass their own status code, one method
            /// serves both failure paths.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get an archive of a repository
        /// </summary>
        public class RepoGetArchiveApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetArchiveApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetArchiveApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetArchiveApiResponse" /> class.
            /// </summary>
            public RepoGetArchiveApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetArchiveApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response type offers only the status checks below. No method here parses
                // the body for either 200 or 404.
                Logger = logger;
            }

            #region Http 200: Success
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            #endregion Http 200: Success

            #region Http 404: Not Found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: Not Found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Return all users that have write access and can be assigned to issues
        /// </summary>
        public class RepoGetAssigneesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetAssigneesApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetAssigneesApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetAssigneesApiResponse" /> class.
            /// </summary>
            public RepoGetAssigneesApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetAssigneesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: success
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// success
            /// </summary>
            public System.Collections.Generic.List<Mivaza.Net.Model.User> Ok()
            {
                // Only 200 is success. A 404 is reported through IsNotFound alone and has no
                // parsed body, so Ok returns null for it.
                if (!IsOk)
                    return null;
                // A JSON array of users. An empty array [] gives an empty, non-null list rather
                // than null.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.User>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.User> result)
            {
                result = null;

                try
                {
                    // Status and parse failures both end with result still null, which the final
                    // test turns into false.
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Reached only for a 200 whose body did not parse as a user list, for example
                    // a JSON object instead of an array.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty list passes the null test, so "no assignees" still returns true. Check
                // Count to tell it apart from a populated result.
                return result is System.Collections.Generic.List<Mivaza.Net.Model.User> typedContent;
            }
            #endregion Http 200: success

            #region Http 404: not found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: not found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Retrieve a specific branch from a repository, including its effective branch protection
        /// </summary>
        public class RepoGetBranchApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetBranchApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetBranchApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetBranchApiResponse" /> class.
            /// </summary>
            public RepoGetBranchApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetBranchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: Branch
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Branch
            /// </summary>
            public Mivaza.Net.Model.Branch Ok()
            {
                // An exact 200 check. A 404 for a missing branch gives null here and is reported
                // only through IsNotFound.
                if (!IsOk)
                    return null;
                // Targets a single Branch object, so a body that is a JSON array throws
                // JsonException instead of returning null.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Branch>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.Branch result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged under OK because this parse only runs after IsOk has passed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False when the status is not 200, when parsing throws, or when the body is the
                // literal null. Only the throwing case is logged.
                return result is Mivaza.Net.Model.Branch typedContent;
            }
            #endregion Http 200: Branch

            #region Http 404: Not Found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: Not Found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get a specific branch protection for the repository
        /// </summary>
        public class RepoGetBranchProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetBranchProtectionApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetBranchProtectionApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetBranchProtectionApiResponse" /> class.
            /// </summary>
            public RepoGetBranchProtectionApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetBranchProtectionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: Branch
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Branch
            /// </summary>
            public Mivaza.Net.Model.BranchProtection Ok()
            {
                // A non-200 status returns null before parsing, so a 404 body is never parsed as
                // protection data.
                if (!IsOk)
                    return null;
                // The body is read as BranchProtection, not Branch, so the JSON must match that
                // model's shape under the shared options.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.BranchProtection>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.BranchProtection result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Same error path as the other responses: the exception is logged and
                    // swallowed, and the caller sees only false.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                return result is Mivaza.Net.Model.BranchProtection typedContent;
            }
            #endregion Http 200: Branch

            #region Http 404: Not Found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: Not Found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get a repository by id
        /// </summary>
        public class RepoGetByIDApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetByIDApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetByIDApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetByIDApiResponse" /> class.
            /// </summary>
            public RepoGetByIDApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetByIDApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: Repository
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Repository
            /// </summary>
            public Mivaza.Net.Model.Repository Ok()
            {
                // Only 200 is parsed. A missing repository id leads to IsNotFound with no body
                // reader.
                if (!IsOk)
                    return null;
                // Parses into a single Repository on every call, and nothing is kept between
                // calls.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.Repository result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only for a non-null Repository. An unparsable 200 body and a literal null
                // body both give false.
                return result is Mivaza.Net.Model.Repository typedContent;
            }
            #endregion Http 200: Repository

            #region Http 404: Not Found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: Not Found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get a commit&#x27;s combined status, by branch/tag/commit reference
        /// </summary>
        public class RepoGetCombinedStatusByRefApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetCombinedStatusByRefApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetCombinedStatusByRefApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetCombinedStatusByRefApiResponse" /> class.
            /// </summary>
            public RepoGetCombinedStatusByRefApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetCombinedStatusByRefApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: CombinedStatus
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// CombinedStatus
            /// </summary>
            public Mivaza.Net.Model.CombinedStatus Ok()
            {
                // 400 and 404 are only flagged by IsBadRequest and IsNotFound. Neither has a
                // parser here, so Ok returns null for both.
                if (!IsOk)
                    return null;
                // The combined status is read as one object. A JSON array body throws
                // JsonException, which TryOk turns into false.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.CombinedStatus>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.CombinedStatus result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // This exception came from a 200 body, so it is logged with the OK code even
                    // though the type also knows 400 and 404.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                return result is Mivaza.Net.Model.CombinedStatus typedContent;
            }
            #endregion Http 200: CombinedStatus

            #region Http 400: error
            /// <summary>
            /// Returns true when the status code is BadRequest
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;
            #endregion Http 400: error

            #region Http 404: not found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: not found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get the merged pull request of the commit
        /// </summary>
        public class RepoGetCommitPullRequestApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetCommitPullRequestApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetCommitPullRequestApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetCommitPullRequestApiResponse" /> class.
            /// </summary>
            public RepoGetCommitPullRequestApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetCommitPullRequestApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: PullRequest
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// PullRequest
            /// </summary>
            public Mivaza.Net.Model.PullRequest Ok()
            {
                // A 404 returns null here, and so does any status other than exactly 200.
                if (!IsOk)
                    return null;
                // A single PullRequest object is expected. The literal null returns null without
                // throwing.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.PullRequest>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.PullRequest result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // A false result does not say which failure happened. Only a thrown parse leaves a
                // log entry.
                return result is Mivaza.Net.Model.PullRequest typedContent;
            }
            #endregion Http 200: PullRequest

            #region Http 404: Not Found
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: Not Found

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Gets the metadata and contents of a file in a repository
        /// </summary>
        public class RepoGetContentsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetContentsApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetContentsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetContentsApiResponse" /> class.
            /// </summary>
            public RepoGetContentsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetContentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is only reached through TryOk's catch block, so a null value matters
                // only when parsing fails.
                Logger = logger;
            }

            #region Http 200: Success
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Success
            /// </summary>
            public Mivaza.Net.Model.ContentsResponse Ok()
            {
                // Only 200 is parsed. A 404 covers a missing file, commit or ref and has no body
                // reader here.
                if (!IsOk)
                    return null;
                // Read as a single ContentsResponse. If the body is a JSON array, deserialization
                // throws JsonException and TryOk returns false.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.ContentsResponse>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.ContentsResponse result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged as OK, which covers a 200 whose body was an array or malformed JSON.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                return result is Mivaza.Net.Model.ContentsResponse typedContent;
            }
            #endregion Http 200: Success

            #region Http 404: file/commit or ref does not exist
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: file/commit or ref does not exist

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Gets the metadata of all the entries of the root dir
        /// </summary>
        public class RepoGetContentsListApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetContentsListApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetContentsListApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetContentsListApiResponse" /> class.
            /// </summary>
            public RepoGetContentsListApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetContentsListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Same construction as the single-file response. Only the target type of Ok
                // differs.
                Logger = logger;
            }

            #region Http 200: contents has to be an array
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// contents has to be an array
            /// </summary>
            public System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> Ok()
            {
                // A non-200 status returns null and skips the array parse entirely.
                if (!IsOk)
                    return null;
                // The body must be a JSON array. A JSON object throws JsonException, while []
                // gives an empty, non-null list.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty directory listing still returns true, since only null fails this test.
                return result is System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> typedContent;
            }
            #endregion Http 200: contents has to be an array

            #region Http 404: file/commit or ref does not exist
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: file/commit or ref does not exist

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get the EditorConfig definitions of a file in a repository
        /// </summary>
        public class RepoGetEditorConfigApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetEditorConfigApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetEditorConfigApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetEditorConfigApiResponse" /> class.
            /// </summary>
            public RepoGetEditorConfigApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetEditorConfigApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This type has only status checks. No method here parses the body for 200 or 404.
                Logger = logger;
            }

            #region Http 200: success
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            #endregion Http 200: success

            #region Http 404: file/commit or ref does not exist
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: file/commit or ref does not exist

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get the metadata and contents of requested files
        /// </summary>
        /// <remarks>
        /// See the POST /repos/{owner}/{repo}/contents endpoint for complex queries. In future Mivaza versions this API will be suppressed in favor of the complex endpoint.
        /// </remarks>
        public class RepoGetFileContentsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetFileContentsApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetFileContentsApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetFileContentsApiResponse" /> class.
            /// </summary>
            public RepoGetFileContentsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetFileContentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only the logger is kept here. The request, response, body text and options go to
                // the base response.
                Logger = logger;
            }

            #region Http 200: Returns the metadata of requested files
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Returns the metadata of requested files
            /// </summary>
            public System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> Ok()
            {
                // Exact 200 check. A 404 for a missing file, commit or ref returns null and is
                // reported through IsNotFound.
                if (!IsOk)
                    return null;
                // Expects a JSON array of ContentsResponse, one entry per element of the body. The
                // literal null returns null.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Any exception from the array parse is logged with OK and swallowed, so TryOk
                    // only returns false.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty array returns true. False means the status was wrong, the parse threw,
                // or the body was the literal null.
                return result is System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> typedContent;
            }
            #endregion Http 200: Returns the metadata of requested files

            #region Http 404: file/commit or ref does not exist
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: file/commit or ref does not exist

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get the metadata and contents of requested files
        /// </summary>
        /// <remarks>
        /// Uses the POST body instead of query parameters
        /// </remarks>
        public class RepoGetFileContentsPostApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetFileContentsPostApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetFileContentsPostApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetFileContentsPostApiResponse" /> class.
            /// </summary>
            public RepoGetFileContentsPostApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetFileContentsPostApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Built the same way as the GET file-contents response. Only the request sent
                // differs, not how the reply is read.
                Logger = logger;
            }

            #region Http 200: Returns the metadata of requested files
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Returns the metadata of requested files
            /// </summary>
            public System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> Ok()
            {
                // Only 200 is parsed. Other statuses return null, including the 404 for a file,
                // commit or ref that does not exist.
                if (!IsOk)
                    return null;
                // The same array-of-ContentsResponse parse as the query-string variant, so both
                // replies must share one JSON shape.
                return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True for any non-null list, including an empty one.
                return result is System.Collections.Generic.List<Mivaza.Net.Model.ContentsResponse> typedContent;
            }
            #endregion Http 200: Returns the metadata of requested files

            #region Http 404: file/commit or ref does not exist
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: file/commit or ref does not exist

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get a Git hook
        /// </summary>
        public class RepoGetGitHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetGitHookApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetGitHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetGitHookApiResponse" /> class.
            /// </summary>
            public RepoGetGitHookApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetGitHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: GitHook
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// GitHook
            /// </summary>
            public Mivaza.Net.Model.GitHook Ok()
            {
                // A 404 for an unknown hook returns null here, and so does every status other than
                // exactly 200.
                if (!IsOk)
                    return null;
                // Parses a single GitHook each time it is called, and nothing is cached between
                // calls.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.GitHook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.GitHook result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    // Logged under OK because only a 200 body reaches the parse.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                return result is Mivaza.Net.Model.GitHook typedContent;
            }
            #endregion Http 200: GitHook

            #region Http 404: notfound
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: notfound

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Get a hook
        /// </summary>
        public class RepoGetHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetHookApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetHookApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="RepoGetHookApiResponse" /> class.
            /// </summary>
            public RepoGetHookApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetHookApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            #region Http 200: Hook
            /// <summary>
            /// Returns true when the status code is Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            /// <summary>
            /// Hook
            /// </summary>
            public Mivaza.Net.Model.Hook Ok()
            {
                // Same exact-200 rule: a missing hook is seen through IsNotFound only.
                if (!IsOk)
                    return null;
                // Read as one Hook object. A JSON array or malformed text throws JsonException.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Hook>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the response. Returns true when the response is successfully deserialized.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.Hook result)
            {
                result = null;

                try
                {
                    result = Ok();
                }
                catch (System.Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False when the status is not 200, when the parse throws, or when the body is the
                // literal null. Only a throwing parse is logged.
                return result is Mivaza.Net.Model.Hook typedContent;
            }
            #endregion Http 200: Hook

            #region Http 404: notfound
            /// <summary>
            /// Returns true when status code is NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion Http 404: notfound

#nullable disable annotations
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {

                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
#nullable restore
        }
        /// <summary>
        /// Returns the issue config for a repo
        /// </summary>
        public partial class RepoGetIssueConfigApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetIssueConfigApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepoGetIssueConfigApiResponse> Logger { get; }
        }
    }
}
