/*
 * Wraps HTTP replies from repository endpoints into typed response objects, one class per
 * operation. Each constructor hands the request, response, raw body, path, request time and
 * serializer options to the shared ApiResponse base, and keeps a logger of its own. Callers first
 * check a status flag such as IsOk or IsNotFound, then call Ok() to parse the body into the
 * operation's model, or call TryOk() to get a bool instead of an exception. Nothing is cached, so
 * Ok() parses the stored body again on every call. The raw-file reply returns its bytes as a
 * stream rather than parsing JSON.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Web;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        public partial class RepoGetIssueConfigApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetIssueConfigApiResponse
        {
            /// <summary>
            /// Passes every transport detail straight to the base, which supplies StatusCode,
            /// RawContent and the serializer options that the members below read; the logger is the
            /// only state this class adds.
            /// </summary>
            public RepoGetIssueConfigApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetIssueConfigApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The stored logger is read only by the deserialization error handler, so it
                // matters only when TryOk catches an exception.
                Logger = logger;
            }

            /// <summary>
            /// Recomputed from StatusCode on each read. It is true only for exactly 200, so other
            /// 2xx codes such as 201 or 204 make it false, and Ok() then returns null.
            /// </summary>
            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null without touching the body when the status is not 200. Otherwise it
            /// parses RawContent afresh, so two calls give two separate IssueConfig instances.
            /// </summary>
            public Mivaza.Net.Model.IssueConfig? Ok()
            {
                    // This guard keeps a 404 error body from being parsed as an IssueConfig, which
                    // could throw or produce a half-filled object.
                    if (!IsOk)
                        return null;

                    // System.Text.Json throws JsonException for malformed text and returns null
                    // when the body is the JSON literal null. Callers of Ok() must handle both
                    // outcomes; TryOk turns them into false.
                    return JsonSerializer.Deserialize<Mivaza.Net.Model.IssueConfig>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Never throws for a bad body. It returns false in three cases: the status is not 200,
            /// the body deserializes to null, or parsing throws. Only the third case is logged, so
            /// a false result alone does not say which case happened.
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.IssueConfig? result)
            {
                    // Set before the try so the out parameter stays null if Ok() throws part way
                    // through.
                    result = null;

                    try 
                    { 
                        // Any exception from Ok() is caught below, including one raised when the
                        // base hands over a null RawContent.
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        // The status is passed as OK because parsing is attempted only after the
                        // 200 check passes, so a failure here is always a failure on a 200 body.
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // The success test is non-null, not "no exception". A 200 reply whose body is
                    // the literal null therefore gives false with nothing logged.
                    return result != null;
            }

            /// <summary>
            /// True only for 404. For such a reply IsOk is false, so Ok() returns null and TryOk
            /// returns false without reading the body.
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// The only caller is TryOk, so in practice httpStatusCode is always HttpStatusCode.OK.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    // Structured logging: the status enum value fills the {code} placeholder, and
                    // the exception is attached so its stack trace reaches the log sink.
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Same pattern as the issue-config response, but the 200 body is a JSON array. An empty
        /// array "[]" yields an empty non-null list, so TryOk reports true even though there is
        /// nothing to use.
        /// </summary>
        public class RepoGetIssueTemplatesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetIssueTemplatesApiResponse
        {
            /// <summary>
            /// Typed to this class so log entries carry its category name; it is read only by the
            /// error handler at the end of the class.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetIssueTemplatesApiResponse> Logger { get; }
            /// <summary>
            /// All transport state lives in the base class; this constructor only adds the logger.
            /// </summary>
            public RepoGetIssueTemplatesApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetIssueTemplatesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Each call parses RawContent again, so changing the returned list does not affect
            /// later calls.
            /// </summary>
            public List<Mivaza.Net.Model.IssueTemplate>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // A body that is a JSON object instead of an array throws JsonException here;
                    // TryOk logs it and returns false.
                    return JsonSerializer.Deserialize<List<Mivaza.Net.Model.IssueTemplate>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// For example, a 200 reply with body "[{...},{...}]" sets result to a two-element list
            /// and returns true, while a 404 reply returns false and logs nothing.
            /// </summary>
            public bool TryOk(out List<Mivaza.Net.Model.IssueTemplate>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // An empty list counts as success because only null is treated as failure.
                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Response wrapper for a single deploy key, with the same status flags and the same
        /// parse-on-demand behaviour as the other single-object replies.
        /// </summary>
        public class RepoGetKeyApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetKeyApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetKeyApiResponse> Logger { get; }
            public RepoGetKeyApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetKeyApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200, and otherwise a fresh DeployKey parsed
            /// from the stored text.
            /// </summary>
            public Mivaza.Net.Model.DeployKey? Ok()
            {
                    if (!IsOk)
                        return null;

                    // The serializer options come from the base, so the naming and converter rules
                    // match the other response classes built with the same options.
                    return JsonSerializer.Deserialize<Mivaza.Net.Model.DeployKey>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.DeployKey? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // False also covers a 200 body of literal null, which produces no log entry.
                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Parses a JSON object into a string-to-long map. For example, {"C#":5120,"Shell":300}
        /// becomes a dictionary with two entries whose values are 5120 and 300.
        /// </summary>
        public class RepoGetLanguagesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetLanguagesApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLanguagesApiResponse> Logger { get; }
            public RepoGetLanguagesApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLanguagesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200. The parsed map is new on each call, so
            /// callers may change it without affecting later calls.
            /// </summary>
            public Dictionary<string, long>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // Every value must be a JSON integer that fits in a long. A value such as
                    // 12.5, or a quoted "12", throws JsonException under default options, which
                    // TryOk logs and reports as false. A duplicate key in the object overwrites or
                    // throws depending on the serializer options in use.
                    return JsonSerializer.Deserialize<Dictionary<string, long>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Dictionary<string, long>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // An empty object "{}" gives an empty, non-null dictionary, so this returns
                    // true.
                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Response wrapper whose 200 body is a single Release object; otherwise it behaves like
        /// the other single-object wrappers.
        /// </summary>
        public class RepoGetLatestReleaseApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetLatestReleaseApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLatestReleaseApiResponse> Logger { get; }
            public RepoGetLatestReleaseApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLatestReleaseApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200, and otherwise parses the body into a new
            /// Release on each call.
            /// </summary>
            public Mivaza.Net.Model.Release? Ok()
            {
                    if (!IsOk)
                        return null;

                    // Parse errors propagate to the caller of Ok(); only TryOk catches them.
                    return JsonSerializer.Deserialize<Mivaza.Net.Model.Release>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.Release? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The 200 body is a JSON array of strings; for example, ["MIT","Apache-2.0"] parses to a
        /// two-element List&lt;string&gt;.
        /// </summary>
        public class RepoGetLicensesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetLicensesApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLicensesApiResponse> Logger { get; }
            public RepoGetLicensesApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetLicensesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200. A non-string element such as a number in
            /// the array makes the serializer throw JsonException.
            /// </summary>
            public List<string>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // A null element inside the array ([null]) stays as a null entry in the list
                    // rather than failing.
                    return JsonSerializer.Deserialize<List<string>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out List<string>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // An empty array still returns true, because only a null list means failure.
                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Adds a 422 flag to the usual OK and NotFound checks, so callers can tell a rejected
        /// request apart from a missing one.
        /// </summary>
        public class RepoGetNoteApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetNoteApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetNoteApiResponse> Logger { get; }
            public RepoGetNoteApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetNoteApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200, including 422, so a 422 body is never
            /// parsed as a Note.
            /// </summary>
            public Mivaza.Net.Model.Note? Ok()
            {
                    if (!IsOk)
                        return null;

                    return JsonSerializer.Deserialize<Mivaza.Net.Model.Note>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.Note? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            /// <summary>
            /// For a 404 reply this is true and IsOk is false; these flags compare to different
            /// codes, so at most one of them is true at a time.
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// Compares against HttpStatusCode.UnprocessableEntity, which is status 422; the
            /// property name differs from the enum member but means the same code.
            /// </summary>
            public bool IsUnprocessableContent => HttpStatusCode.UnprocessableEntity == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Single pull request reply; the 200 body parses into the PullRequest model.
        /// </summary>
        public class RepoGetPullRequestApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullRequestApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestApiResponse> Logger { get; }
            public RepoGetPullRequestApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            public Mivaza.Net.Model.PullRequest? Ok()
            {
                    if (!IsOk)
                        return null;

                    // A new PullRequest is built on every call, so two calls never return the same
                    // instance.
                    return JsonSerializer.Deserialize<Mivaza.Net.Model.PullRequest>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.PullRequest? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Parses into the same PullRequest model as the class above, but is a separate type so
        /// each operation keeps its own interface and logger category.
        /// </summary>
        public class RepoGetPullRequestByBaseHeadApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullRequestByBaseHeadApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestByBaseHeadApiResponse> Logger { get; }
            public RepoGetPullRequestByBaseHeadApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestByBaseHeadApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for any status other than 200; otherwise parses the body the same way
            /// as the plain pull request reply.
            /// </summary>
            public Mivaza.Net.Model.PullRequest? Ok()
            {
                    if (!IsOk)
                        return null;

                    return JsonSerializer.Deserialize<Mivaza.Net.Model.PullRequest>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.PullRequest? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The 200 body is a JSON array of commits and parses into a List&lt;Commit&gt;.
        /// </summary>
        public class RepoGetPullRequestCommitsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullRequestCommitsApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestCommitsApiResponse> Logger { get; }
            public RepoGetPullRequestCommitsApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestCommitsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            public List<Mivaza.Net.Model.Commit>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // Whether the list matches the order of the array follows from the serializer,
                    // which adds elements in the order they appear in the array.
                    return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Commit>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out List<Mivaza.Net.Model.Commit>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The 200 body is an array of changed-file entries and parses into a
        /// List&lt;ChangedFile&gt;.
        /// </summary>
        public class RepoGetPullRequestFilesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullRequestFilesApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestFilesApiResponse> Logger { get; }
            public RepoGetPullRequestFilesApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullRequestFilesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            public List<Mivaza.Net.Model.ChangedFile>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // An empty array gives an empty list, which TryOk treats as success.
                    return JsonSerializer.Deserialize<List<Mivaza.Net.Model.ChangedFile>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out List<Mivaza.Net.Model.ChangedFile>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Single review reply; the 200 body parses into a PullReview.
        /// </summary>
        public class RepoGetPullReviewApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullReviewApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullReviewApiResponse> Logger { get; }
            public RepoGetPullReviewApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullReviewApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            public Mivaza.Net.Model.PullReview? Ok()
            {
                    if (!IsOk)
                        return null;

                    // Returns a fresh object each call; parse failures throw here and are caught
                    // only by TryOk.
                    return JsonSerializer.Deserialize<Mivaza.Net.Model.PullReview>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.PullReview? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// The 200 body is an array of review comments and parses into a
        /// List&lt;PullReviewComment&gt;.
        /// </summary>
        public class RepoGetPullReviewCommentsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPullReviewCommentsApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullReviewCommentsApiResponse> Logger { get; }
            public RepoGetPullReviewCommentsApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPullReviewCommentsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            public List<Mivaza.Net.Model.PullReviewComment>? Ok()
            {
                    if (!IsOk)
                        return null;

                    // A body that is a JSON object instead of an array throws here and makes TryOk
                    // return false with a logged error.
                    return JsonSerializer.Deserialize<List<Mivaza.Net.Model.PullReviewComment>>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out List<Mivaza.Net.Model.PullReviewComment>? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Has the widest set of status flags in this file: 200, 400, 403 and 404. A status outside
        /// that set, such as 500, leaves every flag false.
        /// </summary>
        public class RepoGetPushMirrorByRemoteNameApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetPushMirrorByRemoteNameApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPushMirrorByRemoteNameApiResponse> Logger { get; }
            public RepoGetPushMirrorByRemoteNameApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetPushMirrorByRemoteNameApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Returns null for 400, 403, 404 and every other status except 200; only a 200 body is
            /// parsed into a PushMirror.
            /// </summary>
            public Mivaza.Net.Model.PushMirror? Ok()
            {
                    if (!IsOk)
                        return null;

                    return JsonSerializer.Deserialize<Mivaza.Net.Model.PushMirror>(RawContent, _jsonSerializerOptions);
            }

            public bool TryOk(out Mivaza.Net.Model.PushMirror? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    return result != null;
            }

            /// <summary>
            /// True only for 400; Ok() returns null in that case, so callers read the error details
            /// from the base class rather than from Ok().
            /// </summary>
            public bool IsBadRequest => HttpStatusCode.BadRequest == StatusCode;

            /// <summary>
            /// True only for 403, which sets up the same null-returning path in Ok() as 400.
            /// </summary>
            public bool IsForbidden => HttpStatusCode.Forbidden == StatusCode;

            /// <summary>
            /// True only for 404; the flags test different codes, so no two of them can be true
            /// together.
            /// </summary>
            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Unlike the other wrappers, its payload is returned as bytes, so the serializer options
        /// passed to the base are not used by Ok().
        /// </summary>
        public class RepoGetRawFileApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetRawFileApiResponse
        {
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetRawFileApiResponse> Logger { get; }
            public RepoGetRawFileApiResponse(Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetRawFileApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            public bool IsOk => HttpStatusCode.OK == StatusCode;

            /// <summary>
            /// Each call builds a new MemoryStream positioned at 0, so reading one returned stream
            /// to the end does not affect a later call.
            /// </summary>
            public System.IO.Stream? Ok()
            {
                    // The same 200-only rule as the JSON wrappers: a 404 returns null instead of a
                    // stream over the error body.
                    if (!IsOk)
                        return null;

                    // ContentBytes is used instead of RawContent so binary content does not pass
                    // through a text conversion. A null ContentBytes makes the MemoryStream
                    // constructor throw ArgumentNullException, which TryOk turns into a logged
                    // false.
                    return new System.IO.MemoryStream(ContentBytes); // the file itself, not JSON
            }

            /// <summary>
            /// With a 200 reply the only failure path is the stream constructor, so any exception
            /// logged here is not a JSON parse error even though the message says deserializing.
            /// </summary>
            public bool TryOk(out System.IO.Stream? result)
            {
                    result = null;

                    try 
                    { 
                        result = Ok();
                    }
                    catch(Exception exception)
                    {
                        OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
                    }

                    // A 200 reply with an empty body still gives a non-null, zero-length stream,
                    // so this returns true.
                    return result != null;
            }

            public bool IsNotFound => HttpStatusCode.NotFound == StatusCode;

            /// <summary>
            /// The only caller is TryOk, so the status logged is always OK.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        public partial class RepoGetRawFileOrLFSApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetRawFileOrLFSApiResponse
        {
            /// <summary>
            /// A logger typed to this response class so its log entries carry their own category.
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.RepoGetRawFileOrLFSApiResponse> Logger { get; }
        }
    }
}
