// Disable entire files because there is no sensible way to control this on a finer grained level
#pragma warning disable CS8618
#pragma warning disable CS8625
#pragma warning disable CS8603
#pragma warning disable CS8601
#pragma warning disable CS8599
#pragma warning disable CS8597
#pragma warning disable CS0612
#pragma warning disable CS0618

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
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
        /// Returns the result of <c>repoListAllGitRefs</c> as an asynchronous operation.
        /// </summary>
        public partial class RepoListAllGitRefsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListAllGitRefsApiResponse
        {
            /// <inheritdoc/>
            public bool TryOk(out List<Reference>? result)
            {
                // Cleared first so the out parameter is null whenever Ok throws, because the catch
                // block below never assigns it.
                result = null;
                // Any exception thrown by Ok is caught, logged at error level and swallowed, so
                // TryOk never throws from deserialization and the failure shows only in the false
                // return value.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // True only when Ok produced a non-null list. An empty JSON array still yields an
                // empty list, so it counts as success; a non-200 status, a JSON null body or a
                // caught exception all give false.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Shared by TryOk's catch block only. It takes the status code as a parameter, but
            /// every caller in this class passes HttpStatusCode.OK because deserialization is
            /// attempted only for 200 responses.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Structured log call: the exception is attached to the entry and the status code
                // fills the {code} placeholder, so log sinks can group failures by status without
                // parsing the message text.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListBranchProtection</c> as an asynchronous operation.
        /// </summary>
        public class RepoListBranchProtectionApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListBranchProtectionApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListBranchProtectionApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListBranchProtectionApiResponse(ILogger<RepoListBranchProtectionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<BranchProtection>? Ok()
            {
                // Gate on exactly 200. Any other code returns null without reading the body,
                // including other 2xx codes such as 201 or 204, so callers cannot tell "not OK"
                // from a JSON null body by this value alone.
                if (!IsOk) return null;
                // Parses the whole RawContent with the serializer options held by the base
                // ApiResponse. A body of the literal null returns null, and malformed JSON throws
                // JsonException, which this method lets escape to the caller.
                return JsonSerializer.Deserialize<List<BranchProtection>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<BranchProtection>? result)
            {
                // Reset before the try so a thrown exception leaves a defined null rather than an
                // unassigned out value, which the compiler would also reject.
                result = null;
                // Ok runs the status check and deserialization. Calling it inside the try turns
                // its JsonException or other failures into a logged error plus a false result.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // Example: a 200 with body [] gives an empty list and true; a 403 gives null and
                // false without logging, since Ok returns before parsing.
                return !(result == null);
            }

            /// <summary>
            /// Private so the logging shape stays local to this response type. Each response class
            /// in the file carries its own copy bound to its own typed Logger.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The logger's category is RepoListBranchProtectionApiResponse because the Logger
                // property is typed with that generic argument, so errors here are filtered
                // separately from sibling responses.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListBranches</c> as an asynchronous operation.
        /// </summary>
        public class RepoListBranchesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListBranchesApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListBranchesApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListBranchesApiResponse(ILogger<RepoListBranchesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Branch>? Ok()
            {
                // Same 200-only gate. A 404 here yields null, and this class has no IsNotFound
                // property, so callers must inspect StatusCode directly to tell why no branches
                // were returned.
                if (!IsOk) return null;
                // Deserializes into List<Branch>. Elements that are JSON null stay as null entries
                // in the list, because the serializer does not filter them out.
                return JsonSerializer.Deserialize<List<Branch>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Branch>? result)
            {
                // Guarantees a null out value on every path that does not reach a successful Ok
                // call.
                result = null;
                // Both the status gate and the parse happen inside this one call, so a non-200
                // response is never reported as an error; only exceptions reach the catch.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // False covers three distinct cases: status other than 200, a null body and a
                // swallowed exception. Only the last one leaves a log entry.
                return !(result == null);
            }

            /// <summary>
            /// Error hook for TryOk in this class; Ok itself does not call it, so exceptions from a
            /// direct Ok call are not logged here.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Passes the exception object itself, so the stack trace and inner exceptions
                // reach the log provider, not only the message.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListCollaborators</c> as an asynchronous operation.
        /// </summary>
        public class RepoListCollaboratorsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListCollaboratorsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListCollaboratorsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListCollaboratorsApiResponse(ILogger<RepoListCollaboratorsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<User>? Ok()
            {
                // Any status other than 200 short-circuits here, so a 404 response never reaches
                // JsonSerializer even if its body holds JSON.
                if (!IsOk) return null;
                // Produces List<User>. Property matching and naming rules come entirely from the
                // shared options, so changing those options changes how every response in this
                // file binds.
                return JsonSerializer.Deserialize<List<User>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<User>? result)
            {
                // Null start value; only a completed Ok call can overwrite it.
                result = null;
                // Wraps Ok so callers can write if (response.TryOk(out var users)) without their
                // own try/catch.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // A 404 gives false here and IsNotFound true, which lets callers tell a missing
                // repository from a parse failure by checking IsNotFound after a false return.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Takes the status code as an argument, even though the only caller fixes it to OK, so
            /// the log message always reads as a 200 failure.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Level is Error, so a malformed 200 body is logged as an error, while a non-200
                // status is not logged by this class at all.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListGitHooks</c> as an asynchronous operation.
        /// </summary>
        public class RepoListGitHooksApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListGitHooksApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListGitHooksApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListGitHooksApiResponse(ILogger<RepoListGitHooksApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<GitHook>? Ok()
            {
                // Exact comparison against the integer value of StatusCode; the cast turns the
                // enum into its numeric HTTP code before comparing.
                if (!IsOk) return null;
                // Returns List<GitHook>, or throws on invalid JSON; no catch exists in Ok itself.
                return JsonSerializer.Deserialize<List<GitHook>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<GitHook>? result)
            {
                // Ensures the out parameter is definitely assigned before the try.
                result = null;
                // On success the deserialized list is stored directly in the out parameter; on an
                // exception the assignment never happens and result keeps its null.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // Equivalent to result != null; the negated equality form has the same outcome
                // here.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// One of several identical private handlers; changing the message in one class leaves
            /// the others unchanged.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The text is a message template, so {code} stays a named property in structured
                // sinks rather than being formatted into the string early.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListGitRefs</c> as an asynchronous operation.
        /// </summary>
        public class RepoListGitRefsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListGitRefsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListGitRefsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListGitRefsApiResponse(ILogger<RepoListGitRefsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Reference>? Ok()
            {
                // Guard identical to the sibling classes: only 200 leads to parsing, while 404 is
                // exposed separately through IsNotFound.
                if (!IsOk) return null;
                // Binds to List<Reference>, the same element type the partial all-refs response
                // uses in its TryOk signature.
                return JsonSerializer.Deserialize<List<Reference>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Reference>? result)
            {
                // Initial null so a false return always comes with a null list.
                result = null;
                // Exceptions are swallowed here, so a caller who needs the exception details must
                // call Ok directly instead.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // Example: a 200 with body null gives a null result and false without logging,
                // because the serializer returns null instead of throwing.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Invoked only from TryOk's catch, once per failed attempt; repeated TryOk calls
            /// re-parse and log again each time.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Each TryOk failure writes one entry, because the body is parsed again on every
                // call and nothing is cached.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListHooks</c> as an asynchronous operation.
        /// </summary>
        public class RepoListHooksApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListHooksApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListHooksApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListHooksApiResponse(ILogger<RepoListHooksApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Hook>? Ok()
            {
                // Because parsing happens on every call, Ok re-reads RawContent each time and
                // returns a fresh list instance.
                if (!IsOk) return null;
                // Deserializes into List<Hook>. Unknown JSON properties are ignored unless the
                // shared options say otherwise.
                return JsonSerializer.Deserialize<List<Hook>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Hook>? result)
            {
                // Pre-assigned null so the catch path needs no assignment of its own.
                result = null;
                // Ok performs both the 200 check and the parse; TryOk adds only exception
                // handling.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // Success means a non-null list, not a non-empty one.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logging helper bound to this class's typed logger.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The same message is used for every response type, so the logger category is what
                // tells these failures apart.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListKeys</c> as an asynchronous operation.
        /// </summary>
        public class RepoListKeysApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListKeysApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListKeysApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListKeysApiResponse(ILogger<RepoListKeysApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<DeployKey>? Ok()
            {
                // A 404 skips parsing and returns null; IsNotFound reports that case.
                if (!IsOk) return null;
                // Deserializes List<DeployKey> from the raw text held by the base response.
                return JsonSerializer.Deserialize<List<DeployKey>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<DeployKey>? result)
            {
                // Starts null for the failure paths.
                result = null;
                // Converts a thrown exception into a false return plus one error log entry.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // False on non-200, a null body or a caught exception.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListPinnedIssues</c> as an asynchronous operation.
        /// </summary>
        public class RepoListPinnedIssuesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListPinnedIssuesApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListPinnedIssuesApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListPinnedIssuesApiResponse(ILogger<RepoListPinnedIssuesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Issue>? Ok()
            {
                // 200 only; this class has no dedicated checks for other statuses apart from 404.
                if (!IsOk) return null;
                // Each call builds a new List<Issue> from RawContent.
                return JsonSerializer.Deserialize<List<Issue>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Issue>? result)
            {
                result = null;
                // Try/catch keeps a malformed body from propagating to the caller.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // The return value mirrors whether result is non-null.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListPinnedPullRequests</c> as an asynchronous operation.
        /// </summary>
        public class RepoListPinnedPullRequestsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListPinnedPullRequestsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListPinnedPullRequestsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListPinnedPullRequestsApiResponse(ILogger<RepoListPinnedPullRequestsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<PullRequest>? Ok()
            {
                // Same element type as RepoListPullRequestsApiResponse, but the two classes have
                // separate loggers and separate status checks.
                if (!IsOk) return null;
                // Produces List<PullRequest>.
                return JsonSerializer.Deserialize<List<PullRequest>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<PullRequest>? result)
            {
                result = null;
                // Catches all exception types, not only JsonException.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListPullRequests</c> as an asynchronous operation.
        /// </summary>
        public class RepoListPullRequestsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListPullRequestsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListPullRequestsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListPullRequestsApiResponse(ILogger<RepoListPullRequestsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<PullRequest>? Ok()
            {
                // Non-200 results also cover 500, which this class exposes through
                // IsInternalServerError next to IsNotFound.
                if (!IsOk) return null;
                // Parse errors throw from here; TryOk is the path that catches them.
                return JsonSerializer.Deserialize<List<PullRequest>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<PullRequest>? result)
            {
                result = null;
                // A 500 response returns null without throwing, so TryOk yields false and logs
                // nothing.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // Callers can branch on IsNotFound or IsInternalServerError after a false return
                // to learn which non-200 case occurred.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <inheritdoc/>
            public bool IsInternalServerError => 500 == (int)StatusCode;

            /// <summary>
            /// Handles deserialization failures only; HTTP error statuses never reach it.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListPullReviews</c> as an asynchronous operation.
        /// </summary>
        public class RepoListPullReviewsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListPullReviewsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListPullReviewsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListPullReviewsApiResponse(ILogger<RepoListPullReviewsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<PullReview>? Ok()
            {
                // Deserialization is attempted only for 200 responses.
                if (!IsOk) return null;
                // Builds List<PullReview> with the shared serializer options.
                return JsonSerializer.Deserialize<List<PullReview>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<PullReview>? result)
            {
                result = null;
                // Exceptions from Ok are logged and suppressed.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListPushMirrors</c> as an asynchronous operation.
        /// </summary>
        public class RepoListPushMirrorsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListPushMirrorsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListPushMirrorsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListPushMirrorsApiResponse(ILogger<RepoListPushMirrorsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<PushMirror>? Ok()
            {
                // This class also exposes IsBadRequest, IsForbidden and IsNotFound; all three make
                // Ok return null here.
                if (!IsOk) return null;
                // Deserializes List<PushMirror>; a body that is not a JSON array throws
                // JsonException.
                return JsonSerializer.Deserialize<List<PushMirror>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<PushMirror>? result)
            {
                result = null;
                // Example: a 403 returns null from Ok, so result stays null, the return is false
                // and nothing is logged.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <inheritdoc/>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Receives only OK from TryOk, never one of the 400, 403 or 404 codes the class
            /// checks.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListReleaseAttachments</c> as an asynchronous operation.
        /// </summary>
        public class RepoListReleaseAttachmentsApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListReleaseAttachmentsApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListReleaseAttachmentsApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListReleaseAttachmentsApiResponse(ILogger<RepoListReleaseAttachmentsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Attachment>? Ok()
            {
                // 200 gate before reading attachments.
                if (!IsOk) return null;
                // Produces List<Attachment>.
                return JsonSerializer.Deserialize<List<Attachment>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Attachment>? result)
            {
                result = null;
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                // An empty attachment array still returns true.
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListReleases</c> as an asynchronous operation.
        /// </summary>
        public class RepoListReleasesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListReleasesApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListReleasesApiResponse> Logger { get; }

            /// <inheritdoc/>
            public RepoListReleasesApiResponse(ILogger<RepoListReleasesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
                : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions) => Logger = logger;

            /// <inheritdoc/>
            public bool IsOk => 200 == (int)StatusCode;

            /// <inheritdoc/>
            public List<Release>? Ok()
            {
                // Releases are parsed only when the status is exactly 200.
                if (!IsOk) return null;
                // Produces List<Release>, throwing on malformed JSON.
                return JsonSerializer.Deserialize<List<Release>>(RawContent, _jsonSerializerOptions);
            }

            /// <inheritdoc/>
            public bool TryOk(out List<Release>? result)
            {
                result = null;
                // A failure here is logged under the RepoListReleasesApiResponse category.
                try { result = Ok(); }
                catch(Exception exception) { OnDeserializationErrorDefaultImplementation(exception, System.Net.HttpStatusCode.OK); }
                return !(result == null);
            }

            /// <inheritdoc/>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Last handler in the file, the same as the others apart from its logger category.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Returns the result of <c>repoListStargazers</c> as an asynchronous operation.
        /// </summary>
        public partial class RepoListStargazersApiResponse : Mivaza.Net.Client.ApiResponse, IRepoListStargazersApiResponse
        {
            /// <summary>
            /// The logger for this response.
            /// </summary>
            public ILogger<RepoListStargazersApiResponse> Logger { get; }
        }
    }
}
