using System;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class RepositoryApi : IRepositoryApi
{
    /// <summary>
    /// Wrapper for the delete-team call. It carries no typed body: callers read the outcome only
    /// from the status flags, which are exact code matches, so any code not listed leaves every
    /// flag false.
    /// </summary>
    public class RepoDeleteTeamApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteTeamApiResponse
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDeleteTeamApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDeleteTeamApiResponse(ILogger<RepoDeleteTeamApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored without a null check. It is first used when a deserialization
            // error is reported, so a null logger would only fail at that point.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 No Content.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 405 Method Not Allowed.
        /// </summary>
        public bool IsMethodNotAllowed => 405 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Logs the exception with the status code as a structured "code" field. Nothing in this
        /// class calls it, because it has no body to deserialize.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // The message template keeps the {code} placeholder so log sinks can group failures by
            // status. The status value is passed as an argument and not formatted into the string.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for the delete-topic call. It exposes status flags only, and a success is reported
    /// as 204 with no body to read.
    /// </summary>
    public class RepoDeleteTopicApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteTopicApiResponse
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDeleteTopicApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDeleteTopicApiResponse(ILogger<RepoDeleteTopicApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is assigned as given; it is only used by the error-logging helper.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 No Content.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// This class has no Ok or Created reader, so nothing here calls this helper.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Same structured template as the other wrappers, so all deserialization failures log
            // under one message shape.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for the delete-wiki-page call. Unlike the other deletes it can report 403 and 423,
    /// so callers checking only IsNoContent treat those cases as plain failure.
    /// </summary>
    public class RepoDeleteWikiPageApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDeleteWikiPageApiResponse
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDeleteWikiPageApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDeleteWikiPageApiResponse(ILogger<RepoDeleteWikiPageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for the error helper only.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 No Content.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 423 Locked.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        /// <summary>
        /// Unused inside this class, since no body is deserialized here.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Logs with the status code as a named template argument.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for dismissing a pull review. Only a 200 response is decoded, into a PullReview;
    /// 403, 404 and 422 are exposed as flags without a typed body.
    /// </summary>
    public class RepoDismissPullReviewApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDismissPullReviewApiResponse, Mivaza.Net.Client.IOk<PullReview> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDismissPullReviewApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDismissPullReviewApiResponse(ILogger<RepoDismissPullReviewApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is kept so that TryOk can report decoding failures without throwing.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="PullReview"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public PullReview? Ok()
        {
            // This status gate means a non-200 body, such as an error payload, is never parsed as
            // a PullReview.
            if (!IsOk)
            {
                // Null here means "not a 200", not "empty body". Callers who need to tell these
                // apart should check IsOk first.
                return null;
            }

            // This can throw JsonException on a malformed body. A body that is the JSON literal
            // null yields null even on a 200, so a null result alone does not prove the status was
            // not 200.
            return JsonSerializer.Deserialize<PullReview>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="PullReview"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out PullReview? result)
        {
            // The out value is set before the try so it is always definitely assigned, and stays
            // null if Ok throws.
            result = null;

            // Any exception from Ok is caught here, not only JSON errors, so TryOk never throws
            // for a bad body.
            try
            {
                // Ok performs both the status check and the parse, so a non-200 response simply
                // leaves the result null without an exception.
                result = Ok();
            }
            catch (Exception e)
            {
                // The failure is logged against 200, since Ok only parses 200 bodies. The
                // exception itself is swallowed and never rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False covers three cases: a status other than 200, a body that failed to parse, and
            // a body of JSON null.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk, with the status the body was being read for.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // The error is logged rather than thrown, so a deserialization failure is visible only
            // in the logs.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for downloading a commit diff or patch. The 200 body is read through JsonSerializer
    /// as a string, so it must be a JSON string literal to decode.
    /// </summary>
    public class RepoDownloadCommitDiffOrPatchApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDownloadCommitDiffOrPatchApiResponse, Mivaza.Net.Client.IOk<string> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDownloadCommitDiffOrPatchApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDownloadCommitDiffOrPatchApiResponse(ILogger<RepoDownloadCommitDiffOrPatchApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for reporting failures in TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="string"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public string? Ok()
        {
            // Only a 200 response is decoded; for a 404 the body is left unread and null is
            // returned.
            if (!IsOk)
            {
                // Null here stands for any status other than 200.
                return null;
            }

            // Deserialize<string> accepts only a quoted JSON string. For example, "\"abc\"" gives
            // abc, while an unquoted body throws JsonException, which Ok passes to the caller.
            return JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="string"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out string? result)
        {
            // The out value starts as null so it is defined on every path, including when an
            // exception is thrown.
            result = null;

            // This catches every exception from Ok, so the caller sees false instead of a throw.
            try
            {
                // A non-200 status returns null here without throwing.
                result = Ok();
            }
            catch (Exception e)
            {
                // The failure is logged as a 200-body failure and then dropped.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False means a non-200 status, a parse failure, or a body of JSON null.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the same structured log template as every other wrapper here.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for downloading a pull-request diff or patch. It follows the same rules as the
    /// commit variant: the 200 body is decoded as a JSON string.
    /// </summary>
    public class RepoDownloadPullDiffOrPatchApiResponse : Mivaza.Net.Client.ApiResponse, IRepoDownloadPullDiffOrPatchApiResponse, Mivaza.Net.Client.IOk<string> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoDownloadPullDiffOrPatchApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoDownloadPullDiffOrPatchApiResponse(ILogger<RepoDownloadPullDiffOrPatchApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is kept for TryOk failures.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="string"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public string? Ok()
        {
            // This gate stops a 404 body from being parsed as the diff text.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Throws JsonException unless the raw body is a quoted JSON string; TryOk turns that
            // exception into false plus a log entry.
            return JsonSerializer.Deserialize<string>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="string"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out string? result)
        {
            // The out value is set first so it is always assigned before the try block runs.
            result = null;

            // This catch is broad, so any failure inside Ok is absorbed.
            try
            {
                // Ok returns null without throwing when the status is not 200.
                result = Ok();
            }
            catch (Exception e)
            {
                // The failure is logged under 200, the only status whose body is parsed here.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // Null from any cause gives false.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Logs the exception and the status code as a structured field.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a repository. A 200 body is decoded to Repository; 403, 404 and 422 are
    /// flags only.
    /// </summary>
    public class RepoEditApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditApiResponse, Mivaza.Net.Client.IOk<Repository> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditApiResponse(ILogger<RepoEditApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="Repository"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public Repository? Ok()
        {
            // A body is parsed only for 200, so error bodies are never mistaken for a Repository.
            if (!IsOk)
            {
                // Null is returned here for any status other than 200.
                return null;
            }

            // Can throw on malformed JSON, and returns null for a body that is JSON null.
            return JsonSerializer.Deserialize<Repository>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="Repository"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out Repository? result)
        {
            // Ensures the out value is null if Ok throws.
            result = null;

            // All exceptions are caught, so TryOk never throws because of the body.
            try
            {
                // Ok performs the status check before any parsing.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged against 200 and then suppressed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // A false return does not say why: it may be the status, a parse failure, or a null
            // body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a branch protection. A 200 body is decoded to BranchProtection; 404, 422
    /// and 423 are flags only.
    /// </summary>
    public class RepoEditBranchProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditBranchProtectionApiResponse, Mivaza.Net.Client.IOk<BranchProtection> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditBranchProtectionApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditBranchProtectionApiResponse(ILogger<RepoEditBranchProtectionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="BranchProtection"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public BranchProtection? Ok()
        {
            // The status gate means 422 and 423 bodies are never parsed as a BranchProtection.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // May throw JsonException, which is passed to direct callers of Ok.
            return JsonSerializer.Deserialize<BranchProtection>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="BranchProtection"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out BranchProtection? result)
        {
            // The out value is null by default, covering the exception path.
            result = null;

            // Catches every exception thrown by Ok.
            try
            {
                // Returns null without throwing when the status is not 200.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged under 200 and not rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // True only when a 200 body decoded to a non-null object.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 423 Locked.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a Git hook. Only a 200 body is decoded, into GitHook; 404 is a flag
    /// only.
    /// </summary>
    public class RepoEditGitHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditGitHookApiResponse, Mivaza.Net.Client.IOk<GitHook> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditGitHookApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditGitHookApiResponse(ILogger<RepoEditGitHookApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="GitHook"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public GitHook? Ok()
        {
            // The status gate keeps a 404 body from being parsed.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw on a malformed body, and gives null for a body of JSON null.
            return JsonSerializer.Deserialize<GitHook>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="GitHook"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out GitHook? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // The catch is broad, so TryOk never throws because of the body.
            try
            {
                // A non-200 status leaves the result null without an exception.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged against 200 and then swallowed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False for a non-200 status, a parse failure, or a null body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a webhook. A 200 body is decoded to Hook; 404 is a flag only.
    /// </summary>
    public class RepoEditHookApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditHookApiResponse, Mivaza.Net.Client.IOk<Hook> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditHookApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditHookApiResponse(ILogger<RepoEditHookApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="Hook"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public Hook? Ok()
        {
            // Only a 200 body is parsed.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw JsonException for a malformed body.
            return JsonSerializer.Deserialize<Hook>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="Hook"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out Hook? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Catches every exception from Ok.
            try
            {
                // The status check happens inside Ok.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged under 200 and suppressed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False covers every reason Ok produced null or threw.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a pull request. Here the decoded body is tied to 201, not 200, so a 200
    /// response leaves IsCreated false and Created returns null.
    /// </summary>
    public class RepoEditPullRequestApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditPullRequestApiResponse, Mivaza.Net.Client.ICreated<PullRequest> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditPullRequestApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditPullRequestApiResponse(ILogger<RepoEditPullRequestApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryCreated.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 201 Created.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="PullRequest"/> if the response is 201 Created..
        /// </summary>
        /// <returns>A 201-Created response.</returns>
        public PullRequest? Created()
        {
            // Only a 201 body is parsed; every other status, including 200, returns null.
            if (!IsCreated)
            {
                // Null here means the status was not 201.
                return null;
            }

            // Can throw on malformed JSON and gives null for a body of JSON null.
            return JsonSerializer.Deserialize<PullRequest>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="PullRequest"/> if the response is 201 Created.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 201-Created response.</param>
        /// <returns></returns>
        public bool TryCreated(out PullRequest? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Any exception thrown by Created is absorbed here.
            try
            {
                // Created performs the 201 check before parsing.
                result = Created();
            }
            catch (Exception e)
            {
                // Logged against 201, the status whose body was being read.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }

            // False for a status other than 201, a parse failure, or a null body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 409 Conflict.
        /// </summary>
        public bool IsConflict => 409 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 412 Precondition Failed.
        /// </summary>
        public bool IsPreconditionFailed => 412 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Called only from TryCreated.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a release. A 200 body is decoded to Release; 404 is a flag only.
    /// </summary>
    public class RepoEditReleaseApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditReleaseApiResponse, Mivaza.Net.Client.IOk<Release> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditReleaseApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditReleaseApiResponse(ILogger<RepoEditReleaseApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="Release"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public Release? Ok()
        {
            // Only a 200 body is parsed.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw JsonException for a malformed body.
            return JsonSerializer.Deserialize<Release>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="Release"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out Release? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Catches every exception from Ok.
            try
            {
                // A non-200 status gives null without an exception.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged under 200 and not rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // True only for a non-null result decoded from a 200 body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a release attachment. The decoded body is tied to 201, so a 200 response
    /// is not decoded.
    /// </summary>
    public class RepoEditReleaseAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditReleaseAttachmentApiResponse, Mivaza.Net.Client.ICreated<Attachment> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditReleaseAttachmentApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditReleaseAttachmentApiResponse(ILogger<RepoEditReleaseAttachmentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryCreated.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 201 Created.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="Attachment"/> if the response is 201 Created..
        /// </summary>
        /// <returns>A 201-Created response.</returns>
        public Attachment? Created()
        {
            // Only a 201 body is parsed.
            if (!IsCreated)
            {
                // Null here means the status was not 201.
                return null;
            }

            // Can throw on malformed JSON.
            return JsonSerializer.Deserialize<Attachment>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="Attachment"/> if the response is 201 Created.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 201-Created response.</param>
        /// <returns></returns>
        public bool TryCreated(out Attachment? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Any exception thrown by Created is absorbed here.
            try
            {
                // The 201 check happens inside Created.
                result = Created();
            }
            catch (Exception e)
            {
                // Logged against 201 and then suppressed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }

            // False for a status other than 201, a parse failure, or a null body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Called only from TryCreated.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a tag protection. A 200 body is decoded to TagProtection; 404, 422 and
    /// 423 are flags only.
    /// </summary>
    public class RepoEditTagProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditTagProtectionApiResponse, Mivaza.Net.Client.IOk<TagProtection> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditTagProtectionApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditTagProtectionApiResponse(ILogger<RepoEditTagProtectionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="TagProtection"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public TagProtection? Ok()
        {
            // The status gate keeps 422 and 423 bodies from being parsed.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw JsonException for a malformed body.
            return JsonSerializer.Deserialize<TagProtection>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="TagProtection"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out TagProtection? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Catches every exception from Ok.
            try
            {
                // A non-200 status returns null here without an exception.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged under 200 and swallowed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False for any null result or caught failure.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 422 Unprocessable Content.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 423 Locked.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Wrapper for editing a wiki page. A 200 body is decoded to WikiPage; 400, 403, 404 and 423
    /// are flags only.
    /// </summary>
    public class RepoEditWikiPageApiResponse : Mivaza.Net.Client.ApiResponse, IRepoEditWikiPageApiResponse, Mivaza.Net.Client.IOk<WikiPage> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoEditWikiPageApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoEditWikiPageApiResponse(ILogger<RepoEditWikiPageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="WikiPage"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public WikiPage? Ok()
        {
            // Only a 200 body is parsed.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw JsonException for a malformed body.
            return JsonSerializer.Deserialize<WikiPage>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="WikiPage"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out WikiPage? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Catches every exception from Ok.
            try
            {
                // The status check happens inside Ok.
                result = Ok();
            }
            catch (Exception e)
            {
                // Logged against 200 and not rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False for a non-200 status, a parse failure, or a null body.
            return result != null;
        }
    
        /// <summary>
        /// Returns true if the response is 400 Bad Request.
        /// </summary>
        public bool IsBadRequest => 400 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 423 Locked.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        /// <summary>
        /// Called only from TryOk.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            // Uses the shared structured log template.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    public partial class RepoGetApiResponse : Mivaza.Net.Client.ApiResponse, IRepoGetApiResponse, Mivaza.Net.Client.IOk<Repository> 
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>An instance of the ILogger</value>
        public ILogger<RepoGetApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="ApiResponse"/> class providing access to the raw response.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public RepoGetApiResponse(ILogger<RepoGetApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored for TryOk. This class is partial, so further members, including
            // the error helper TryOk calls, come from another declaration.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the value of <see cref="Repository"/> if the response is 200 OK..
        /// </summary>
        /// <returns>A 200-OK response.</returns>
        public Repository? Ok()
        {
            // Only a 200 body is parsed; a 404 returns null without reading the body.
            if (!IsOk)
            {
                // Null here means the status was not 200.
                return null;
            }

            // Can throw on malformed JSON and gives null for a body of JSON null.
            return JsonSerializer.Deserialize<Repository>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Try to get the value of <see cref="Repository"/> if the response is 200 OK.
        /// </summary>
        /// <param name="result">When the method returns true, the value corresponding to a 200-OK response.</param>
        /// <returns></returns>
        public bool TryOk(out Repository? result)
        {
            // The out value starts as null for the exception path.
            result = null;

            // Catches every exception from Ok.
            try
            {
                // A non-200 status gives null without an exception.
                result = Ok();
            }
            catch (Exception e)
            {
                // This helper is not declared in this part of the partial class, so it must be
                // supplied by the other declaration for the class to compile.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False for a non-200 status, a parse failure, or a null body.
            return result != null;
        }

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
    }
}
