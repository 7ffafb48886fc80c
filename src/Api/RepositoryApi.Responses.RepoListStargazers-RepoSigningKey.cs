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
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// ApiResponse for RepoListStargazers.
        /// </summary>
        public partial class RepoListStargazersApiResponse
        {
            /// <summary>
            /// The logger is kept only for reporting read failures. Status, raw body, path and
            /// request time go to the base response.
            /// </summary>
            public RepoListStargazersApiResponse(
                ILogger<RepositoryApi.RepoListStargazersApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<User>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<User> Ok()
            {
                // A non-200 status gives null rather than an exception, so a null result means
                // either "wrong status" or "body was null".
                if(!IsOk)
                    return null;
                // Deserialize throws JsonException when the body is not valid JSON for a list of
                // users. A body of the literal null gives back null without an exception, so
                // callers can get null here even on a 200.
                return JsonSerializer.Deserialize<List<User>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<User> result)
            {
                // This keeps the out value defined when Ok throws before assigning, so a false
                // return always comes with a null result.
                result = null;
                try
                {
                    // Any exception from Ok, whether a JSON error or an argument error for a null
                    // RawContent, is caught below. The call never throws to the caller.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The status passed here is fixed to OK because the only path that reads a
                    // body is the 200 path. The log names the status, not the target type.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false in three cases: a non-200 status, a failed read, or a body
                // that read as null. Callers cannot tell these apart from the return value alone.
                return result != null;
            }
            #endregion

            #region Forbidden 403
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Forbidden).
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            /// <summary>
            /// This is called only from the Try accessor when reading the body fails. It logs and
            /// returns, so the failure is never rethrown.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // {code} is a structured logging placeholder filled by position with the status,
                // for example "OK" for HttpStatusCode.OK, not its number.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListStatuses.
        /// </summary>
        public class RepoListStatusesApiResponse : ApiResponse, IRepoListStatusesApiResponse
        {
            /// <summary>
            /// This logger type is specific to this response class, so log categories differ per
            /// endpoint.
            /// </summary>
            public ILogger<RepositoryApi.RepoListStatusesApiResponse> Logger { get; }

            /// <summary>
            /// The arguments pass straight to the base response. This class adds only the logger.
            /// </summary>
            public RepoListStatusesApiResponse(
                ILogger<RepositoryApi.RepoListStatusesApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<CommitStatus>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<CommitStatus> Ok()
            {
                // A 400 or 404 lands here as null. Use IsBadRequest or IsNotFound to tell which
                // one.
                if(!IsOk)
                    return null;
                // A list of commit statuses is read with the shared serializer options. The
                // property names and casing therefore follow those options, not defaults.
                return JsonSerializer.Deserialize<List<CommitStatus>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<CommitStatus> result)
            {
                // This clears the out value first so a failed read leaves null, not a partial
                // list.
                result = null;
                try
                {
                    // Exceptions from reading are swallowed after logging, so TryOk is the
                    // non-throwing way to read a 200 body.
                    result = Ok();
                }
                catch(Exception e)
                {
                    // This is always logged as an OK failure, because only a 200 body is ever
                    // read.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False also covers a body that read as null, which is not logged.
                return result != null;
            }
            #endregion

            #region BadRequest 400
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (BadRequest).
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            /// <summary>
            /// Only TryOk calls this, so the status is always OK here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListStatusesByRef.
        /// </summary>
        public class RepoListStatusesByRefApiResponse : ApiResponse, IRepoListStatusesByRefApiResponse
        {
            public ILogger<RepositoryApi.RepoListStatusesByRefApiResponse> Logger { get; }

            /// <summary>
            /// The constructor only stores the logger. All response data is held by the base
            /// response.
            /// </summary>
            public RepoListStatusesByRefApiResponse(
                ILogger<RepositoryApi.RepoListStatusesByRefApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<CommitStatus>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<CommitStatus> Ok()
            {
                // Any status other than 200, including 400 and 404, returns null instead of
                // throwing.
                if(!IsOk)
                    return null;
                // The JSON reading matches RepoListStatuses. Both yield lists of CommitStatus for
                // a 200 body.
                return JsonSerializer.Deserialize<List<CommitStatus>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<CommitStatus> result)
            {
                // The out value stays null unless reading succeeds.
                result = null;
                try
                {
                    // Read failures are logged and turned into a false return.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false for a wrong status, a failed read, or a null body.
                return result != null;
            }
            #endregion

            #region BadRequest 400
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (BadRequest).
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status is always OK, since only the 200 body is read.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListSubscribers.
        /// </summary>
        public class RepoListSubscribersApiResponse : ApiResponse, IRepoListSubscribersApiResponse
        {
            public ILogger<RepositoryApi.RepoListSubscribersApiResponse> Logger { get; }

            /// <summary>
            /// Only the logger is kept here.
            /// </summary>
            public RepoListSubscribersApiResponse(
                ILogger<RepositoryApi.RepoListSubscribersApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<User>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<User> Ok()
            {
                // A 404 or any unexpected status returns null.
                if(!IsOk)
                    return null;
                // The subscriber list is read as users, the same model as stargazers.
                return JsonSerializer.Deserialize<List<User>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<User> result)
            {
                result = null;
                try
                {
                    // Exceptions are not passed to the caller. They are logged instead.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // A null body and a failed read both give false.
                return result != null;
            }
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListTagProtection.
        /// </summary>
        public class RepoListTagProtectionApiResponse : ApiResponse, IRepoListTagProtectionApiResponse
        {
            public ILogger<RepositoryApi.RepoListTagProtectionApiResponse> Logger { get; }

            /// <summary>
            /// The constructor stores the logger only.
            /// </summary>
            public RepoListTagProtectionApiResponse(
                ILogger<RepositoryApi.RepoListTagProtectionApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<TagProtection>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<TagProtection> Ok()
            {
                // Any status other than 200 returns null.
                if(!IsOk)
                    return null;
                // This is read as a list of TagProtection. No error-status property is declared
                // for this response, so check StatusCode for anything other than 200.
                return JsonSerializer.Deserialize<List<TagProtection>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<TagProtection> result)
            {
                result = null;
                try
                {
                    // A read failure is logged and not thrown.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false whenever no list was produced.
                return result != null;
            }
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListTags.
        /// </summary>
        public class RepoListTagsApiResponse : ApiResponse, IRepoListTagsApiResponse
        {
            public ILogger<RepositoryApi.RepoListTagsApiResponse> Logger { get; }

            /// <summary>
            /// Only the logger is stored. The rest goes to the base response.
            /// </summary>
            public RepoListTagsApiResponse(
                ILogger<RepositoryApi.RepoListTagsApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<Tag>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<Tag> Ok()
            {
                // A 404 gives null here, so check IsNotFound to tell it apart.
                if(!IsOk)
                    return null;
                // The tag list is read with the shared serializer options.
                return JsonSerializer.Deserialize<List<Tag>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<Tag> result)
            {
                result = null;
                try
                {
                    // Exceptions while reading are logged with status OK.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false for a non-200 status, a failed read, or a null body.
                return result != null;
            }
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListTeams.
        /// </summary>
        public class RepoListTeamsApiResponse : ApiResponse, IRepoListTeamsApiResponse
        {
            public ILogger<RepositoryApi.RepoListTeamsApiResponse> Logger { get; }

            /// <summary>
            /// The constructor stores the logger.
            /// </summary>
            public RepoListTeamsApiResponse(
                ILogger<RepositoryApi.RepoListTeamsApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="List<Team>" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public List<Team> Ok()
            {
                // A 404 or any other status returns null.
                if(!IsOk)
                    return null;
                // The team list is read only on 200.
                return JsonSerializer.Deserialize<List<Team>>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out List<Team> result)
            {
                result = null;
                try
                {
                    // Read errors are caught and logged, never rethrown.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is true only when a team list was produced.
                return result != null;
            }
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoListTopics.
        /// </summary>
        public class RepoListTopicsApiResponse : ApiResponse, IRepoListTopicsApiResponse
        {
            public ILogger<RepositoryApi.RepoListTopicsApiResponse> Logger { get; }

            /// <summary>
            /// Only the logger is kept here.
            /// </summary>
            public RepoListTopicsApiResponse(
                ILogger<RepositoryApi.RepoListTopicsApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="TopicName" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public TopicName Ok()
            {
                // A non-200 status returns null.
                if(!IsOk)
                    return null;
                // The body is read as a single TopicName object, not a list, unlike the other list
                // endpoints here.
                return JsonSerializer.Deserialize<TopicName>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out TopicName result)
            {
                result = null;
                try
                {
                    // A malformed body is logged and reported as false.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false when no TopicName was produced.
                return result != null;
            }
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoMergePullRequest.
        /// </summary>
        public class RepoMergePullRequestApiResponse : ApiResponse, IRepoMergePullRequestApiResponse
        {
            public ILogger<RepositoryApi.RepoMergePullRequestApiResponse> Logger { get; }

            /// <summary>
            /// This response has no body accessor. Callers decide the outcome from the status
            /// properties alone, including 423 (Locked), which has no HttpStatusCode member in .NET
            /// Standard 2.0 and is compared by number.
            /// </summary>
            public RepoMergePullRequestApiResponse(
                ILogger<RepositoryApi.RepoMergePullRequestApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            #region MethodNotAllowed 405
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (MethodNotAllowed).
            /// </summary>
            public bool IsMethodNotAllowed => 405 == (int)StatusCode;
            #endregion

            #region Conflict 409
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Conflict).
            /// </summary>
            public bool IsConflict => 409 == (int)StatusCode;
            #endregion

            #region 423
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Locked).
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;
            #endregion

            /// <summary>
            /// No body is read for this response, so nothing in this class calls this method.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoMergeUpstream.
        /// </summary>
        public class RepoMergeUpstreamApiResponse : ApiResponse, IRepoMergeUpstreamApiResponse
        {
            public ILogger<RepositoryApi.RepoMergeUpstreamApiResponse> Logger { get; }

            /// <summary>
            /// The constructor stores the logger only.
            /// </summary>
            public RepoMergeUpstreamApiResponse(
                ILogger<RepositoryApi.RepoMergeUpstreamApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="MergeUpstreamResponse" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public MergeUpstreamResponse Ok()
            {
                // A 400 or 404 returns null. Use IsBadRequest or IsNotFound.
                if(!IsOk)
                    return null;
                // The body is read as MergeUpstreamResponse only for a 200.
                return JsonSerializer.Deserialize<MergeUpstreamResponse>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out MergeUpstreamResponse result)
            {
                result = null;
                try
                {
                    // Read failures are logged, and the call returns normally.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false for a wrong status, a failed read, or a null body.
                return result != null;
            }
            #endregion

            #region BadRequest 400
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (BadRequest).
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoMigrate.
        /// </summary>
        public class RepoMigrateApiResponse : ApiResponse, IRepoMigrateApiResponse
        {
            public ILogger<RepositoryApi.RepoMigrateApiResponse> Logger { get; }

            /// <summary>
            /// Only the logger is stored. Migration results use 201 for success.
            /// </summary>
            public RepoMigrateApiResponse(
                ILogger<RepositoryApi.RepoMigrateApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Created 201

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="Repository" /> (Created).
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is Created (201), and throws an exception if the response type is unexpected.
            /// </summary>
            public Repository Created()
            {
                // Any status other than 201, including a 200, returns null.
                if(!IsCreated)
                    return null;
                // The created repository is read only when the status is 201, not 200.
                return JsonSerializer.Deserialize<Repository>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is Created (201), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryCreated(out Repository result)
            {
                result = null;
                try
                {
                    // Exceptions from reading the 201 body are caught here.
                    result = Created();
                }
                catch(Exception e)
                {
                    // Created is passed rather than OK, because this is the 201 path.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // The result is false when no Repository was produced.
                return result != null;
            }
            #endregion

            #region Forbidden 403
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Forbidden).
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;
            #endregion

            #region Conflict 409
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Conflict).
            /// </summary>
            public bool IsConflict => 409 == (int)StatusCode;
            #endregion

            #region UnprocessableContent 422
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (UnprocessableContent).
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoMirrorSync.
        /// </summary>
        public class RepoMirrorSyncApiResponse : ApiResponse, IRepoMirrorSyncApiResponse
        {
            public ILogger<RepositoryApi.RepoMirrorSyncApiResponse> Logger { get; }

            /// <summary>
            /// Success is a body-less 200, so only status checks are offered.
            /// </summary>
            public RepoMirrorSyncApiResponse(
                ILogger<RepositoryApi.RepoMirrorSyncApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            #endregion

            #region Forbidden 403
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Forbidden).
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            /// <summary>
            /// No body is read for this response, so this method has no caller in this class.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoNewPinAllowed.
        /// </summary>
        public class RepoNewPinAllowedApiResponse : ApiResponse, IRepoNewPinAllowedApiResponse
        {
            public ILogger<RepositoryApi.RepoNewPinAllowedApiResponse> Logger { get; }

            /// <summary>
            /// The constructor stores the logger only.
            /// </summary>
            public RepoNewPinAllowedApiResponse(
                ILogger<RepositoryApi.RepoNewPinAllowedApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="NewIssuePinsAllowed" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public NewIssuePinsAllowed Ok()
            {
                // A 404 or any other status returns null.
                if(!IsOk)
                    return null;
                // The body is read as NewIssuePinsAllowed on 200 only.
                return JsonSerializer.Deserialize<NewIssuePinsAllowed>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out NewIssuePinsAllowed result)
            {
                result = null;
                try
                {
                    // Read errors are logged, not thrown.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false when nothing was read.
                return result != null;
            }
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoPullRequestIsMerged.
        /// </summary>
        public class RepoPullRequestIsMergedApiResponse : ApiResponse, IRepoPullRequestIsMergedApiResponse
        {
            public ILogger<RepositoryApi.RepoPullRequestIsMergedApiResponse> Logger { get; }

            /// <summary>
            /// Success here is 204 with no body. A 404 is the other declared outcome, so check
            /// IsNoContent rather than a body.
            /// </summary>
            public RepoPullRequestIsMergedApiResponse(
                ILogger<RepositoryApi.RepoPullRequestIsMergedApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region NoContent 204
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NoContent).
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoPushMirrorSync.
        /// </summary>
        public class RepoPushMirrorSyncApiResponse : ApiResponse, IRepoPushMirrorSyncApiResponse
        {
            public ILogger<RepositoryApi.RepoPushMirrorSyncApiResponse> Logger { get; }

            /// <summary>
            /// Success is a body-less 200. 400, 403 and 404 are the declared failure statuses.
            /// </summary>
            public RepoPushMirrorSyncApiResponse(
                ILogger<RepositoryApi.RepoPushMirrorSyncApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;
            #endregion

            #region BadRequest 400
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (BadRequest).
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;
            #endregion

            #region Forbidden 403
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (Forbidden).
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;
            #endregion

            #region NotFound 404
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (NotFound).
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoSearch.
        /// </summary>
        public class RepoSearchApiResponse : ApiResponse, IRepoSearchApiResponse
        {
            public ILogger<RepositoryApi.RepoSearchApiResponse> Logger { get; }

            /// <summary>
            /// The constructor stores the logger. Search reports invalid input as 422.
            /// </summary>
            public RepoSearchApiResponse(
                ILogger<RepositoryApi.RepoSearchApiResponse> logger,
                HttpRequestMessage httpRequestMessage,
                HttpResponseMessage httpResponseMessage,
                string rawContent,
                string path,
                DateTime requestedAt,
                JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                this.Logger = logger;
            }

            #region Ok 200

            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="SearchResults" /> (OK).
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data when the status code is OK (200), and throws an exception if the response type is unexpected.
            /// </summary>
            public SearchResults Ok()
            {
                // A 422 or any other status returns null. Use IsUnprocessableContent.
                if(!IsOk)
                    return null;
                // The body is read as one SearchResults object on 200.
                return JsonSerializer.Deserialize<SearchResults>(RawContent, _jsonSerializerOptions); 
            }

            /// <summary>
            /// Tries to get the data when the status code is OK (200), returns false if the response type is unexpected.
            /// </summary>
            /// <param name="result">Deserialized data</param>
            /// <returns></returns>
            public bool TryOk(out SearchResults result)
            {
                result = null;
                try
                {
                    // A malformed body is logged and gives false.
                    result = Ok();
                }
                catch(Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The result is false for a wrong status, a failed read, or a null body.
                return result != null;
            }
            #endregion

            #region UnprocessableContent 422
            /// <summary>
            /// Returns <see cref="true" /> if the response type is <see cref="void" /> (UnprocessableContent).
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;
            #endregion

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// ApiResponse for RepoSigningKey.
        /// </summary>
        public partial class RepoSigningKeyApiResponse : ApiResponse, IRepoSigningKeyApiResponse
        {
            /// <summary>
            /// This logger type is specific to this response, so failures are logged under its own
            /// category.
            /// </summary>
            public ILogger<RepositoryApi.RepoSigningKeyApiResponse> Logger { get; }
        }
    }
}
