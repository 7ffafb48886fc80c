using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// Returned from IssueGetCommentReactions
        /// </summary>
        public partial class IssueGetCommentReactionsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetCommentReactionsApiResponse
        {
            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            /// <remarks>
            /// The request was successful
            /// </remarks>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Reaction}"/>.
            /// </summary>
            public List<Reaction> Ok()
            {
                // Only 200 bodies are parsed. Bodies from forbidden, not-found or unlisted
                // statuses are never deserialized, and the caller gets null instead of an
                // exception.
                if(!IsOk)
                {
                    // The null here looks the same as a body of literal null. Check IsOk to tell
                    // the two apart.
                    return null;
                }

                // Throws JsonException when the body is not valid JSON for a list of Reaction. Ok
                // lets that exception propagate, and only TryOk catches it.
                return JsonSerializer.Deserialize<List<Reaction>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Reaction}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Reaction}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Reaction> result)
            {
                // Set before the try so the out value is null on every path, including when Ok
                // throws before returning.
                result = null;
                // Exceptions are caught here so that TryOk never throws on a bad body. The caller
                // only sees false, and the details go to the log.
                try 
                {
                    // Ok returns null for any status other than 200, so a 403 or 404 response
                    // falls through to the false return without being logged.
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Every exception from Ok ends up here with status 200, because Ok parses a
                    // body only on 200. A 403 or 404 reaches this handler only through a code
                    // change.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False in three cases: the status was not 200, parsing threw, or the body was the
                // JSON literal null, which Deserialize returns as null without throwing. Only the
                // thrown case is logged. An empty array "[]" gives an empty list and counts as
                // success.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            /// <remarks>
            /// User is not logged in, or does not have the right to read attachments
            /// </remarks>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            /// <remarks>
            /// A repo or the comment it was not found
            /// </remarks>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Only TryOk calls this. It logs, and the caller decides what to do with the false
            /// result.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The array fills the {code} placeholder, so the status is logged as a structured
                // property named code.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetComments
        /// </summary>
        public class IssueGetCommentsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetCommentsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetCommentsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetCommentsApiResponse 
            /// </summary>
            public IssueGetCommentsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetCommentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                // Kept for the deserialization error log written by TryOk.
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Comment}"/>.
            /// </summary>
            public List<Comment> Ok()
            {
                // Statuses other than 200, including 404, are not parsed and give null instead of
                // an exception.
                if(!IsOk)
                {
                    return null;
                }

                // A malformed body throws JsonException from here. Ok does not catch it.
                return JsonSerializer.Deserialize<List<Comment>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Comment}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Comment}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Comment> result)
            {
                // Set before the try so a throw inside Ok still leaves the out value null.
                result = null;
                // Catching every exception keeps TryOk from throwing. A malformed body turns into
                // a false return plus a log entry.
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // The status is always OK here because Ok deserializes only 200 responses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False when the status was not 200, when parsing threw, or when the body was JSON
                // null. Only a thrown failure reaches the log. "[]" yields an empty, non-null list
                // and so returns true.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // {code} is filled from the array argument and logged as a structured property.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetCommentsAndTimeline
        /// </summary>
        public class IssueGetCommentsAndTimelineApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetCommentsAndTimelineApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetCommentsAndTimelineApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetCommentsAndTimelineApiResponse 
            /// </summary>
            public IssueGetCommentsAndTimelineApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetCommentsAndTimelineApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                // Used only when TryOk logs a parse failure.
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{TimelineComment}"/>.
            /// </summary>
            public List<TimelineComment> Ok()
            {
                // A 404 or any other non-200 status returns null without reading the body.
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException if the body does not match a list of TimelineComment.
                return JsonSerializer.Deserialize<List<TimelineComment>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{TimelineComment}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{TimelineComment}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<TimelineComment> result)
            {
                // Assigned first so the out value is null if Ok throws.
                result = null;
                // Parse failures are swallowed here and reported only through the logger.
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always passes OK, since Ok parses nothing but 200 bodies.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // A non-200 status, a thrown parse error and a JSON null body all return false.
                // Only the thrown error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetIssue
        /// </summary>
        public class IssueGetIssueApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetIssueApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetIssueApiResponse 
            /// </summary>
            public IssueGetIssueApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                // Stored for TryOk's parse-failure log.
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="Issue"/>.
            /// </summary>
            public Issue Ok()
            {
                // No body is parsed unless the status is exactly 200. Other 2xx codes also give
                // null.
                if(!IsOk)
                {
                    return null;
                }

                // A body that is not a valid Issue object throws JsonException. Ok lets it
                // propagate.
                return JsonSerializer.Deserialize<Issue>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="Issue"/>.
            /// </summary>
            /// <param name="result">The <see cref="Issue"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out Issue result)
            {
                // Null before the try keeps the out value defined when Ok throws.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Passes OK because only 200 bodies are ever deserialized.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // The result is a single object, so a body of JSON null returns false without a
                // log entry, just like a non-200 status.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetIssueAttachment
        /// </summary>
        public class IssueGetIssueAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetIssueAttachmentApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueAttachmentApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetIssueAttachmentApiResponse 
            /// </summary>
            public IssueGetIssueAttachmentApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueAttachmentApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                // Kept for logging parse failures from TryOk.
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="Attachment"/>.
            /// </summary>
            public Attachment Ok()
            {
                // The comparison is exact, so statuses like 201 or 204 are treated as not OK and
                // return null.
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException on a malformed Attachment body.
                return JsonSerializer.Deserialize<Attachment>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="Attachment"/>.
            /// </summary>
            /// <param name="result">The <see cref="Attachment"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out Attachment result)
            {
                // Initialized first so that an exception leaves null in the out value.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK, because Ok parses only 200 responses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False for a non-200 status, a thrown parse error or a JSON null body. Only the
                // thrown error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetIssueCommentAttachment
        /// </summary>
        public class IssueGetIssueCommentAttachmentApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetIssueCommentAttachmentApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueCommentAttachmentApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetIssueCommentAttachmentApiResponse 
            /// </summary>
            public IssueGetIssueCommentAttachmentApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueCommentAttachmentApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="Attachment"/>.
            /// </summary>
            public Attachment Ok()
            {
                // Only 200 is parsed. A 404 returns null.
                if(!IsOk)
                {
                    return null;
                }

                // A body that does not fit Attachment throws JsonException to the caller of Ok.
                return JsonSerializer.Deserialize<Attachment>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="Attachment"/>.
            /// </summary>
            /// <param name="result">The <see cref="Attachment"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out Attachment result)
            {
                // Null before the try so a throw from Ok still leaves a defined out value.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // The status is fixed at OK since no other status gets parsed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // Returns false without logging when the status is not 200 or the body is JSON
                // null. It logs only when parsing threw.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetIssueReactions
        /// </summary>
        public class IssueGetIssueReactionsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetIssueReactionsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueReactionsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetIssueReactionsApiResponse 
            /// </summary>
            public IssueGetIssueReactionsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetIssueReactionsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                // Used for TryOk's deserialization error log.
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Reaction}"/>.
            /// </summary>
            public List<Reaction> Ok()
            {
                // Bodies from 403 and 404 responses are not parsed and give null.
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException if the body is not a list of Reaction.
                return JsonSerializer.Deserialize<List<Reaction>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Reaction}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Reaction}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Reaction> result)
            {
                // Set first so the out value stays null when Ok throws.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Passes OK even though this type also exposes IsForbidden, because a 403 body
                    // is never parsed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // An empty reaction array yields an empty list and returns true. Non-200, JSON
                // null and thrown errors all return false.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            /// <remarks>
            /// User is not logged in, or does not have the right to read attachments
            /// </remarks>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            /// <remarks>
            /// A certain attachment does not exist
            /// </remarks>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetLabel
        /// </summary>
        public class IssueGetLabelApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetLabelApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetLabelApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetLabelApiResponse 
            /// </summary>
            public IssueGetLabelApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetLabelApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="Label"/>.
            /// </summary>
            public Label Ok()
            {
                // A non-200 status returns null without touching the body.
                if(!IsOk)
                {
                    return null;
                }

                // A malformed Label body throws JsonException from Ok.
                return JsonSerializer.Deserialize<Label>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="Label"/>.
            /// </summary>
            /// <param name="result">The <see cref="Label"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out Label result)
            {
                // Null up front so a throw leaves the out value defined.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK, because Ok parses only 200 bodies.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False for a non-200 status, a thrown parse error or a JSON null body. Only the
                // thrown error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetLabels
        /// </summary>
        public class IssueGetLabelsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetLabelsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetLabelsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetLabelsApiResponse 
            /// </summary>
            public IssueGetLabelsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetLabelsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Label}"/>.
            /// </summary>
            public List<Label> Ok()
            {
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException on a body that is not a list of Label.
                return JsonSerializer.Deserialize<List<Label>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Label}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Label}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Label> result)
            {
                // Assigned before the try for the exception path.
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // The status is OK by construction, since only 200 responses are parsed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // "[]" counts as success with an empty list. Non-200, JSON null and thrown errors
                // give false.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetMilestone
        /// </summary>
        public class IssueGetMilestoneApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetMilestoneApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetMilestoneApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetMilestoneApiResponse 
            /// </summary>
            public IssueGetMilestoneApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetMilestoneApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="Milestone"/>.
            /// </summary>
            public Milestone Ok()
            {
                // Only a 200 body is parsed. Other statuses return null.
                if(!IsOk)
                {
                    return null;
                }

                // A malformed Milestone body throws JsonException.
                return JsonSerializer.Deserialize<Milestone>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="Milestone"/>.
            /// </summary>
            /// <param name="result">The <see cref="Milestone"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out Milestone result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK here.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // A non-200 status or a JSON null body returns false quietly. Only a thrown parse
                // error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetMilestonesList
        /// </summary>
        public class IssueGetMilestonesListApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetMilestonesListApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetMilestonesListApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetMilestonesListApiResponse 
            /// </summary>
            public IssueGetMilestonesListApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetMilestonesListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Milestone}"/>.
            /// </summary>
            public List<Milestone> Ok()
            {
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException if the body is not a list of Milestone.
                return JsonSerializer.Deserialize<List<Milestone>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Milestone}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Milestone}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Milestone> result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Passes OK because Ok parses nothing else.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // An empty array gives true with an empty list. Non-200, JSON null and thrown
                // errors give false.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueGetRepoComments
        /// </summary>
        public class IssueGetRepoCommentsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueGetRepoCommentsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetRepoCommentsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueGetRepoCommentsApiResponse 
            /// </summary>
            public IssueGetRepoCommentsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueGetRepoCommentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Comment}"/>.
            /// </summary>
            public List<Comment> Ok()
            {
                if(!IsOk)
                {
                    return null;
                }

                // A malformed body throws JsonException out of Ok.
                return JsonSerializer.Deserialize<List<Comment>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Comment}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Comment}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Comment> result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK, since only 200 bodies reach the parser.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False for a non-200 status, a parse error or a JSON null body. Only the parse
                // error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueListBlocks
        /// </summary>
        public class IssueListBlocksApiResponse : Mivaza.Net.Client.ApiResponse, IIssueListBlocksApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListBlocksApiResponse> Logger { get; }

            /// <summary>
            /// The IssueListBlocksApiResponse 
            /// </summary>
            public IssueListBlocksApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListBlocksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Issue}"/>.
            /// </summary>
            public List<Issue> Ok()
            {
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException if the body is not a list of Issue.
                return JsonSerializer.Deserialize<List<Issue>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Issue}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Issue}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Issue> result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK here.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // "[]" gives an empty list and true. Other failures give false, and only thrown
                // ones are logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueListIssueAttachments
        /// </summary>
        public class IssueListIssueAttachmentsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueListIssueAttachmentsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListIssueAttachmentsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueListIssueAttachmentsApiResponse 
            /// </summary>
            public IssueListIssueAttachmentsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListIssueAttachmentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Attachment}"/>.
            /// </summary>
            public List<Attachment> Ok()
            {
                if(!IsOk)
                {
                    return null;
                }

                // A malformed attachment list throws JsonException.
                return JsonSerializer.Deserialize<List<Attachment>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Attachment}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Attachment}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Attachment> result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK because only 200 is parsed.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // An empty array counts as success. A non-200 status, JSON null or a thrown error
                // gives false.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueListIssueCommentAttachments
        /// </summary>
        public class IssueListIssueCommentAttachmentsApiResponse : Mivaza.Net.Client.ApiResponse, IIssueListIssueCommentAttachmentsApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListIssueCommentAttachmentsApiResponse> Logger { get; }

            /// <summary>
            /// The IssueListIssueCommentAttachmentsApiResponse 
            /// </summary>
            public IssueListIssueCommentAttachmentsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListIssueCommentAttachmentsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            { 
                Logger = logger;
            }

            #region Methods

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the parsed result as <see cref="List{Attachment}"/>.
            /// </summary>
            public List<Attachment> Ok()
            {
                // A 404 or any other non-200 status returns null without parsing.
                if(!IsOk)
                {
                    return null;
                }

                // Throws JsonException if the body is not a list of Attachment.
                return JsonSerializer.Deserialize<List<Attachment>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Attempts to parse the result into <see cref="List{Attachment}"/>.
            /// </summary>
            /// <param name="result">The <see cref="List{Attachment}"/> result if the method return value is <see langword="true"/>; otherwise <see langword="null"/>.</param>
            /// <returns><see langword="true"/> if the response was parsed successful; otherwise <see langword="false"/>.</returns>
            public bool TryOk(out List<Attachment> result)
            {
                result = null;
                try 
                {
                    result = Ok();
                }
                catch( Exception e)
                {
                    // Always OK, matching the only status Ok parses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK); // 200
                }
                // False for a non-200 status, a thrown error or a JSON null body. Only the thrown
                // error is logged.
                return result != null;
            }

            /// <summary>
            /// <see langword="true"/> if the response returned the expected status; otherwise <see langword="false"/>.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // {code} is filled from the array and logged as a structured property.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", [httpStatusCode]);
            }
            #endregion Methods
        }

        /// <summary>
        /// Returned from IssueListIssueDependencies
        /// </summary>
        public partial class IssueListIssueDependenciesApiResponse : Mivaza.Net.Client.ApiResponse, IIssueListIssueDependenciesApiResponse
        {

            /// <summary>
            /// Logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueApi.IssueListIssueDependenciesApiResponse> Logger { get; }

        }
    }
}
