using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteIssueAttachment status code result methods.
        /// </summary>
        public partial class IssueDeleteIssueAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteIssueAttachmentApiResponse
        {
            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteIssueCommentAttachment status code result methods.
        /// </summary>
        public partial class IssueDeleteIssueCommentAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteIssueCommentAttachmentApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteIssueCommentAttachmentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteIssueCommentAttachmentApiResponse(ILogger<IssueApi.IssueDeleteIssueCommentAttachmentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored as passed, with no null check. The deserialization-error hook in this
                // type dereferences it if ever called.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteIssueReaction status code result methods.
        /// </summary>
        public partial class IssueDeleteIssueReactionApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteIssueReactionApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteIssueReactionApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteIssueReactionApiResponse(ILogger<IssueApi.IssueDeleteIssueReactionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept without a null check. The error hook in this type logs through it directly.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteLabel status code result methods.
        /// </summary>
        public partial class IssueDeleteLabelApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteLabelApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteLabelApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteLabelApiResponse(ILogger<IssueApi.IssueDeleteLabelApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored unchecked, and the error hook in this type dereferences it.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteMilestone status code result methods.
        /// </summary>
        public partial class IssueDeleteMilestoneApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteMilestoneApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteMilestoneApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteMilestoneApiResponse(ILogger<IssueApi.IssueDeleteMilestoneApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Accepted as given. The error hook here calls it without a null check.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteStopWatch status code result methods.
        /// </summary>
        public partial class IssueDeleteStopWatchApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteStopWatchApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteStopWatchApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteStopWatchApiResponse(ILogger<IssueApi.IssueDeleteStopWatchApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept as passed. The error hook in this type logs through it directly.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 409 Conflict.
            /// </summary>
            public bool IsConflict => 409 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteSubscription status code result methods.
        /// </summary>
        public partial class IssueDeleteSubscriptionApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteSubscriptionApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteSubscriptionApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteSubscriptionApiResponse(ILogger<IssueApi.IssueDeleteSubscriptionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored unchecked. The error hook in this type writes through it when invoked.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 304 NotModified.
            /// </summary>
            public bool IsNotModified => 304 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with deleteTime status code result methods.
        /// </summary>
        public partial class IssueDeleteTimeApiResponse : Mivaza.Net.Client.ApiResponse, IIssueDeleteTimeApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueDeleteTimeApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueDeleteTimeApiResponse(ILogger<IssueApi.IssueDeleteTimeApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Accepted without validation. The error hook here dereferences it directly.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 400 BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editComment status code result methods.
        /// </summary>
        public partial class IssueEditCommentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditCommentApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditCommentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditCommentApiResponse(ILogger<IssueApi.IssueEditCommentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored as given, with no null check. The deserialization-error hook calls it
                // directly, so it must be non-null whenever TryOk can meet a broken body.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Comment}"/></returns>
            public Mivaza.Net.Model.Comment? Ok()
            {
                // Any status other than 200 returns null before the body is read. A 204, which
                // this type also reports, never reaches the parser and yields null rather than an
                // empty comment.
                if (!IsOk)
                    return null;
                // Parses with the options handed to the base constructor, so the converters and
                // naming policy registered there decide how the comment maps. A body that is the
                // JSON literal null returns null without throwing. Malformed JSON throws out of
                // Ok() to the caller.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Comment>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Comment}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Comment"/> is not null</returns>
            public bool TryOk(out Mivaza.Net.Model.Comment? result)
            {
                // Set first so that, if Ok() throws, the out value is still null when the method
                // returns.
                result = null;

                // Ok() does not catch anything itself. This wrapper turns a parse failure into a
                // false return plus one log entry instead of an exception.
                try
                {
                    // Null here means either a status other than 200 or a body that was the JSON
                    // null. Both end as false with nothing logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The code is fixed to OK rather than read from StatusCode. That still matches
                    // the response, because Ok() only parses when the status is 200, so any
                    // exception caught here came from a 200 body.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False can mean a wrong status, a null body, or a logged parse failure, and the
                // result alone does not say which. Checking IsOk separates the first case. For
                // example, a 200 with body "{" is logged under OK and returns false.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editCommentDeprecated status code result methods.
        /// </summary>
        public partial class IssueEditCommentDeprecatedApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditCommentDeprecatedApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditCommentDeprecatedApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditCommentDeprecatedApiResponse(ILogger<IssueApi.IssueEditCommentDeprecatedApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept without a null check. The error hook reached from TryOk logs through it, so
                // a null logger would fail only when a 200 body cannot be parsed.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Comment}"/></returns>
            public Mivaza.Net.Model.Comment? Ok()
            {
                // A 204 or any error status skips parsing and yields null, so callers of Ok() must
                // handle null even on a response that succeeded.
                if (!IsOk)
                    return null;
                // Same model and options as the non-deprecated comment edit, so both wrappers read
                // a 200 body identically. The JSON literal null gives null, and broken JSON
                // throws.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Comment>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Comment}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Comment"/> is not null</returns>
            public bool TryOk(out Mivaza.Net.Model.Comment? result)
            {
                // Pre-set so the out parameter is null on the exception path.
                result = null;

                // Every exception type is caught here, not only JSON ones, so an options or
                // converter failure is also swallowed and only logged.
                try
                {
                    // Null without an exception means the status was not 200 or the body was the
                    // JSON null. Neither case is logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is passed as a constant. Ok() only reaches the parser on 200, so the
                    // logged code always equals the real status of a failed parse.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only when a 200 body parsed to a non-null comment. Every other outcome
                // collapses to false.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editIssue status code result methods.
        /// </summary>
        public partial class IssueEditIssueApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditIssueApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditIssueApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditIssueApiResponse(ILogger<IssueApi.IssueEditIssueApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored as passed. TryCreated logs through it on a parse failure, so it must be
                // non-null before that path runs.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Issue}"/></returns>
            public Mivaza.Net.Model.Issue? Created()
            {
                // Returns null for every status except 201, including the 412 and 403 results this
                // type reports.
                if (!IsCreated)
                    return null;
                // A successful edit here is recognised by 201, not 200. A 200 therefore yields
                // null, not an issue. The options come from the base constructor, and a JSON null
                // body gives null.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Issue}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Issue"/> is not null</returns>
            public bool TryCreated(out Mivaza.Net.Model.Issue? result)
            {
                // Ensures the out value is null if Created() throws.
                result = null;

                // Catches every exception so that a bad body on a 201 becomes a false return
                // instead of escaping to the caller.
                try
                {
                    // Null without a throw means a non-201 status or a JSON null body, and nothing
                    // is logged for either.
                    result = Created();
                }
                catch (Exception e)
                {
                    // Logged as Created because Created() only parses on 201. For example, a 201
                    // whose body is not valid issue JSON is logged once under Created, and
                    // TryCreated returns false.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // False mixes a wrong status, a null body and a logged parse failure. IsCreated
                // tells the first apart.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 412 PreconditionFailed.
            /// </summary>
            public bool IsPreconditionFailed => 412 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editIssueAttachment status code result methods.
        /// </summary>
        public partial class IssueEditIssueAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditIssueAttachmentApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditIssueAttachmentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditIssueAttachmentApiResponse(ILogger<IssueApi.IssueEditIssueAttachmentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Not checked for null here. It is first used when a 201 body fails to parse
                // inside TryCreated.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Attachment}"/></returns>
            public Mivaza.Net.Model.Attachment? Created()
            {
                // Any status other than 201, such as 422 or 423, yields null without reading the
                // body.
                if (!IsCreated)
                    return null;
                // Deserializes the attachment with the shared options. The JSON literal null
                // yields null, and malformed JSON throws out of Created().
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Attachment>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Attachment}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Attachment"/> is not null</returns>
            public bool TryCreated(out Mivaza.Net.Model.Attachment? result)
            {
                // Null is assigned first so the exception path still returns a null attachment.
                result = null;

                // All exception types are caught, so a parse failure on a 201 is logged and
                // reported as false rather than thrown.
                try
                {
                    // Null without an exception comes from a non-201 status or a JSON null body
                    // and is not logged.
                    result = Created();
                }
                catch (Exception e)
                {
                    // Created is hard-coded. The only path into the parser is a 201 response, so
                    // the logged code cannot differ from the actual one.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // True only for a 201 whose body parsed to a non-null attachment.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editIssueCommentAttachment status code result methods.
        /// </summary>
        public partial class IssueEditIssueCommentAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditIssueCommentAttachmentApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditIssueCommentAttachmentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditIssueCommentAttachmentApiResponse(ILogger<IssueApi.IssueEditIssueCommentAttachmentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Accepted as given. The error hook behind TryCreated dereferences it, so a null
                // value fails only on a bad 201 body.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Attachment}"/></returns>
            public Mivaza.Net.Model.Attachment? Created()
            {
                // A 404, 422 or 423 returns null here without touching the body.
                if (!IsCreated)
                    return null;
                // Same attachment model as the issue-attachment edit, parsed with the options
                // given to the base constructor. A JSON null body returns null.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Attachment>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Attachment}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Attachment"/> is not null</returns>
            public bool TryCreated(out Mivaza.Net.Model.Attachment? result)
            {
                // Keeps the out parameter null when Created() throws.
                result = null;

                // The catch covers any exception, so callers of TryCreated never see a parse
                // error, only a false result and a log entry.
                try
                {
                    // A null result without a throw is a non-201 status or a JSON null body.
                    // Neither is logged.
                    result = Created();
                }
                catch (Exception e)
                {
                    // Safe to pass Created as a constant. Created() throws only after IsCreated
                    // was true, so the code describes the response that failed to parse.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // False cannot distinguish a wrong status from a bad or null body. Use IsCreated
                // for that.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 423 Locked.
            /// </summary>
            public bool IsLocked => 423 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editIssueDeadline status code result methods.
        /// </summary>
        public partial class IssueEditIssueDeadlineApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditIssueDeadlineApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditIssueDeadlineApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditIssueDeadlineApiResponse(ILogger<IssueApi.IssueEditIssueDeadlineApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept unchecked. It must be set before TryCreated meets a deadline body it cannot
                // read.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 201 Created.
            /// </summary>
            public bool IsCreated => 201 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{IssueDeadline}"/></returns>
            public Mivaza.Net.Model.IssueDeadline? Created()
            {
                // Only 201 is treated as carrying a deadline. A 403 or 404 returns null.
                if (!IsCreated)
                    return null;
                // Parses the deadline with the base options. A body of JSON null gives null, and
                // malformed JSON throws.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.IssueDeadline>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsCreated" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{IssueDeadline}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.IssueDeadline"/> is not null</returns>
            public bool TryCreated(out Mivaza.Net.Model.IssueDeadline? result)
            {
                // Assigned first so the out value is null if parsing throws.
                result = null;

                // Swallows every exception type after logging it, so TryCreated never throws on a
                // bad body.
                try
                {
                    // Null with no exception means a non-201 status or a JSON null body, and there
                    // is no log entry.
                    result = Created();
                }
                catch (Exception e)
                {
                    // Created is fixed here because the parser is reached only on 201. A 201 with
                    // an unreadable deadline body is logged under that code, and the method
                    // returns false.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // True only for a non-null deadline parsed from a 201 response.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editLabel status code result methods.
        /// </summary>
        public partial class IssueEditLabelApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditLabelApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditLabelApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditLabelApiResponse(ILogger<IssueApi.IssueEditLabelApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stored without validation. TryOk logs through it when a 200 label body fails to
                // parse.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Label}"/></returns>
            public Mivaza.Net.Model.Label? Ok()
            {
                // A 404 or 422 returns null before the body is parsed.
                if (!IsOk)
                    return null;
                // Maps the label with the options passed to the base constructor. The JSON literal
                // null returns null, and malformed JSON throws.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Label>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Label}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Label"/> is not null</returns>
            public bool TryOk(out Mivaza.Net.Model.Label? result)
            {
                // Keeps the out value null on the exception path.
                result = null;

                // Catches all exceptions so a broken 200 body is logged and reported as false.
                try
                {
                    // Null here without a throw is a non-200 status or a JSON null body, and it is
                    // not logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is a constant here. Since Ok() parses only on 200, a caught exception
                    // always belongs to a 200 response.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False joins wrong status, null body and logged parse failure into one result.
                // IsOk separates the first.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 422 UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with editMilestone status code result methods.
        /// </summary>
        public partial class IssueEditMilestoneApiResponse : Mivaza.Net.Client.ApiResponse, IIssueEditMilestoneApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueEditMilestoneApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueEditMilestoneApiResponse(ILogger<IssueApi.IssueEditMilestoneApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Not null-checked. The hook used by TryOk writes through it only on a parse
                // failure.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Milestone}"/></returns>
            public Mivaza.Net.Model.Milestone? Ok()
            {
                // Only 200 leads to parsing. A 404 yields null.
                if (!IsOk)
                    return null;
                // Parses the milestone with the shared options. A JSON null body gives null, and
                // broken JSON throws.
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Milestone>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Milestone}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Milestone"/> is not null</returns>
            public bool TryOk(out Mivaza.Net.Model.Milestone? result)
            {
                // Pre-set so a throwing Ok() still leaves the out parameter null.
                result = null;

                // Any exception type is caught, logged and turned into a false return.
                try
                {
                    // Null without an exception means the status was not 200 or the body was the
                    // JSON null, and nothing is logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is hard-coded, which is accurate because parsing only happens on a 200.
                    // For example, a 200 with body "[]" cannot map to a milestone and is logged
                    // under OK.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only when a 200 body parsed to a non-null milestone.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with getComment status code result methods.
        /// </summary>
        public partial class IssueGetCommentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetCommentApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueGetCommentApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueGetCommentApiResponse(ILogger<IssueApi.IssueGetCommentApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Assigned unchecked. Logging happens only when TryOk catches an exception from a
                // 200 body.
                Logger = logger;

            }

            #region HTTPStatusCodeResults

            /// <summary>
            /// Returns true if the response is 200 OK.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <returns><see cref="Tuple{Comment}"/></returns>
            public Mivaza.Net.Model.Comment? Ok()
            {
                // A 204, which this type also reports, returns null like any other status that is
                // not 200.
                if (!IsOk)
                    return null;
                // Reads the comment with the base options. The JSON literal null returns null, and
                // malformed JSON throws out of Ok().
                return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Comment>(this.RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to get the data if <see cref="IsOk" /> is true<br />
            /// </summary>
            /// <param name="result"><see cref="Tuple{Comment}"/></param>
            /// <returns>true if <see cref="Mivaza.Net.Model.Comment"/> is not null</returns>
            public bool TryOk(out Mivaza.Net.Model.Comment? result)
            {
                // Set first so the out value is null if parsing throws.
                result = null;

                // Catches every exception, so a bad 200 body becomes false plus a log entry.
                try
                {
                    // Null without a throw covers a non-200 status and a JSON null body, and
                    // neither is logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The logged code is the constant OK. It matches the response, since Ok()
                    // reaches the parser only on 200.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only for a 200 whose body parsed to a non-null comment.
                return result != null;
            }

            /// <summary>
            /// Returns true if the response is 204 NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 403 Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// Returns true if the response is 404 NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            #endregion HTTPStatusCodeResults


            #region Deserialization Errors

            /// <summary>
            /// Defines What to do when deserialization to the response model fails.
            /// </summary>
            /// <remarks>
            /// Method has 2 parameters:<br />
            /// 1) <see cref="Exception"/> - The exception thrown while deserializing.<br />
            /// 2) <see cref="HttpStatusCode"/> - The <see cref="HttpStatusCode"/> of the response where this deserialization error occurred.
            /// </remarks>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode) { Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode); }

            #endregion Deserialization Errors
        }

        /// <summary>
        /// A <see cref="IApiResponse"/> with getCommentReactions status code result methods.
        /// </summary>
        public partial class IssueGetCommentReactionsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetCommentReactionsApiResponse
        {
            /// <summary>
            /// The logger.
            /// </summary>
            public ILogger<IssueApi.IssueGetCommentReactionsApiResponse> Logger { get; }

            /// <summary>
            /// Constructs the <see cref="ApiResponse"/>.
            /// </summary>
            public IssueGetCommentReactionsApiResponse(ILogger<IssueApi.IssueGetCommentReactionsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Kept exactly as passed, with no null check.
                Logger = logger;

            }
        }
    }
}
