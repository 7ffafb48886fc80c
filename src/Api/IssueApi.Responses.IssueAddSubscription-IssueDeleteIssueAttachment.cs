using System.Diagnostics.CodeAnalysis;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api;
/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
[ExcludeFromCodeCoverage]
public sealed partial class IssueApi : IIssueApi
{
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueAddSubscription"/>. Underlying type Mivaza.Net.Model.UserRedirect
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueAddSubscriptionApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueAddSubscriptionApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueAddSubscriptionApiResponse"/> class containing the result of <see cref="IIssueApi.IssueAddSubscription"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/subscriptions/{user}</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.UserRedirect}.RawContent"/> value.</param>
        public IssueAddSubscriptionApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // The logger is held on the response; the base class takes the request, response,
            // body, path, time and options.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse"/> returned an OK status code.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse"/> returned an NotModified status code.
        /// </summary>
        public bool IsNotModified => 304 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddSubscriptionApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueAddTime"/>. Underlying type Mivaza.Net.Model.TrackedTime
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueAddTimeApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueAddTimeApiResponse
        , IOk<Mivaza.Net.Model.TrackedTime?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueAddTimeApiResponse"/> class containing the result of <see cref="IIssueApi.IssueAddTime"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/times</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.TrackedTime}.RawContent"/> value.</param>
        public IssueAddTimeApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // The logger is kept only so TryOk can report read failures; the base class receives
            // everything else.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse"/> returned an OK status code.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.TrackedTime"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.TrackedTime? Ok()
        {
            // Deserializes only when the status is exactly 200; every other status, including
            // other 2xx codes, yields null without reading RawContent. Malformed JSON throws here,
            // and a body that is the JSON literal null also yields null.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.TrackedTime>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryOk(out Mivaza.Net.Model.TrackedTime? result)
	    {
            // The out parameter has to be assigned before the try, so that a throwing Ok() still
            // leaves the caller with null rather than a half-read value.
            result = null;
            // Catches every exception, so TryOk never throws for a bad body; the only trace of the
            // failure is the logged error.
            try 
            {
                // A status other than 200 returns null here without throwing, so that case is
                // never logged and TryOk just returns false.
                result = Ok();
            }
            catch (System.Exception e) 
            {
                // Logs with the status the reader expected (200), not the status actually
                // received; the two are the same here because Ok() only reads when IsOk holds.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
			// False covers three cases the caller cannot tell apart from this value alone: wrong
			// status, a body that failed to parse, and a body that parsed to null. Check IsOk to
			// separate the first from the others.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse"/> returned an BadRequest status code.
        /// </summary>
        public bool IsBadRequest => 400 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueAddTimeApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Shared sink for read failures from TryOk; the status passed in names the branch that
        /// failed, e.g. OK for a 200 body that would not parse.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCheckSubscription"/>. Underlying type Mivaza.Net.Model.WatchInfo
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCheckSubscriptionApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCheckSubscriptionApiResponse
        , IOk<Mivaza.Net.Model.WatchInfo?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCheckSubscriptionApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCheckSubscriptionApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCheckSubscription"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/subscriptions/check</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.WatchInfo}.RawContent"/> value.</param>
        public IssueCheckSubscriptionApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCheckSubscriptionApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // Stored for TryOk's error logging only.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCheckSubscriptionApiResponse"/> returned an OK status code.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.WatchInfo"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.WatchInfo? Ok()
        {
            // Returns null without reading the body unless the status is exactly 200, so a 404
            // never reaches the serializer. A malformed body throws, and a JSON null body gives
            // null.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.WatchInfo>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryOk(out Mivaza.Net.Model.WatchInfo? result)
	    {
            // Assigned before the try because an out parameter must be set on every path,
            // including the one where Ok() throws.
            result = null;
            // Any exception from reading is swallowed here and turned into a log entry plus a
            // false result.
            try 
            {
                // A non-200 status gives null here with no exception, so it is not logged.
                result = Ok();
            }
            catch (System.Exception e) 
            {
                // The code logged is the expected 200, matching the only status for which Ok()
                // attempts to read.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
			// False means wrong status, unreadable body or a null body; use IsOk to tell the first
			// case apart.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCheckSubscriptionApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueClearLabels"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueClearLabelsApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueClearLabelsApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueClearLabelsApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueClearLabelsApiResponse"/> class containing the result of <see cref="IIssueApi.IssueClearLabels"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/labels</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueClearLabelsApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueClearLabelsApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // The logger is kept on the response even though it has no body type to read.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueClearLabelsApiResponse"/> returned an NoContent status code.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueClearLabelsApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueClearLabelsApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateComment"/>. Underlying type Mivaza.Net.Model.Comment
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateCommentApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateCommentApiResponse
        , ICreated<Mivaza.Net.Model.Comment?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateCommentApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateComment"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/comments</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Comment}.RawContent"/> value.</param>
        public IssueCreateCommentApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // The logger is used only when TryCreated meets a read failure.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Comment"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Comment? Created()
        {
            // Reads the body only when the status is exactly 201; a 200 or any other code returns
            // null unread. Bad JSON throws, and a literal null body yields null.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Comment>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Comment? result)
	    {
            // The out value starts as null so that it stays null if Created() throws.
            result = null;
            // Catches all exceptions so that TryCreated reports failure through its return value
            // and the log instead of throwing.
            try 
            {
                // Null without an exception here means the status was not 201; that case is not
                // logged.
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Logs Created, the status Created() requires before it reads, whatever the caller
                // expected.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// False cannot distinguish a non-201 status from a body that failed to parse or parsed
			// to null; check IsCreated for that.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateCommentApiResponse"/> returned an Locked status code.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateIssue"/>. Underlying type Mivaza.Net.Model.Issue
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateIssueApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateIssueApiResponse
        , ICreated<Mivaza.Net.Model.Issue?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateIssueApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateIssue"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Issue}.RawContent"/> value.</param>
        public IssueCreateIssueApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Issue"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Issue? Created()
        {
            // An Issue is read only for status 201; 4xx codes such as 412, 422 or 423 return null
            // here without touching RawContent.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Issue? result)
	    {
            // Set first so the caller sees null if reading throws partway.
            result = null;
            // Every exception is caught, so parse failures surface only as a false return and a
            // log entry.
            try 
            {
                // A status other than 201 yields null quietly, without a log entry.
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Tagged Created because that is the only status under which Created() reads the
                // body.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// False covers wrong status, a parse failure and a JSON null body alike.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an PreconditionFailed status code.
        /// </summary>
        public bool IsPreconditionFailed => 412 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an UnprocessableContent status code.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueApiResponse"/> returned an Locked status code.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateIssueAttachment"/>. Underlying type Mivaza.Net.Model.Attachment
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateIssueAttachmentApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateIssueAttachmentApiResponse
        , ICreated<Mivaza.Net.Model.Attachment?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateIssueAttachmentApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateIssueAttachment"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/assets</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Attachment}.RawContent"/> value.</param>
        public IssueCreateIssueAttachmentApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Attachment"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Attachment? Created()
        {
            // An Attachment is read only on 201; every other status returns null and leaves
            // RawContent unread.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Attachment>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Attachment? result)
	    {
            // Initialised before the try to satisfy out-parameter assignment on the throwing path.
            result = null;
            try 
            {
                // A non-201 status returns null here with no exception and no log entry.
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Records the failed 201 read together with its exception.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// True only when the status was 201 and the body produced a non-null Attachment.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse"/> returned an BadRequest status code.
        /// </summary>
        public bool IsBadRequest => 400 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse"/> returned an UnprocessableContent status code.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueAttachmentApiResponse"/> returned an Locked status code.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateIssueBlocking"/>. Underlying type Mivaza.Net.Model.Issue
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateIssueBlockingApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateIssueBlockingApiResponse
        , ICreated<Mivaza.Net.Model.Issue?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueBlockingApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateIssueBlockingApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateIssueBlocking"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/blocks</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Issue}.RawContent"/> value.</param>
        public IssueCreateIssueBlockingApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueBlockingApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueBlockingApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Issue"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Issue? Created()
        {
            // Reads an Issue only on 201, so a 404 response gives null without an attempt to
            // parse.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Issue? result)
	    {
            // Ensures the out value is null if Created() throws.
            result = null;
            try 
            {
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Logged only on exceptions; a wrong status never reaches here.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// True only when the status was 201 and the body parsed to a non-null Issue.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueBlockingApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateIssueCommentAttachment"/>. Underlying type Mivaza.Net.Model.Attachment
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateIssueCommentAttachmentApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateIssueCommentAttachmentApiResponse
        , ICreated<Mivaza.Net.Model.Attachment?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateIssueCommentAttachment"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/comments/{id}/assets</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Attachment}.RawContent"/> value.</param>
        public IssueCreateIssueCommentAttachmentApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Attachment"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Attachment? Created()
        {
            // Same rule as the other Created readers: exactly 201 or null, and malformed JSON
            // throws.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Attachment>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Attachment? result)
	    {
            // Out value preset so the catch path returns a defined null.
            result = null;
            try 
            {
                result = Created();
            }
            catch (System.Exception e) 
            {
                // The Created tag reflects the branch that tried to read, not necessarily a status
                // the server sent.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// Returns false when the status was not 201, when reading threw, or when the body was
			// JSON null.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an BadRequest status code.
        /// </summary>
        public bool IsBadRequest => 400 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an UnprocessableContent status code.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueCommentAttachmentApiResponse"/> returned an Locked status code.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateIssueDependencies"/>. Underlying type Mivaza.Net.Model.Issue
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateIssueDependenciesApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateIssueDependenciesApiResponse
        , ICreated<Mivaza.Net.Model.Issue?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueDependenciesApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateIssueDependenciesApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateIssueDependencies"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/dependencies</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Issue}.RawContent"/> value.</param>
        public IssueCreateIssueDependenciesApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateIssueDependenciesApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueDependenciesApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Issue"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Issue? Created()
        {
            // Reads only on 201; a 423 or 404 returns null unread.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Issue? result)
	    {
            // Preset so a throwing Created() still leaves result null.
            result = null;
            try 
            {
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Parse failures of the 201 body are logged here and then swallowed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// True only when the status was 201 and the body parsed to a non-null Issue.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueDependenciesApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateIssueDependenciesApiResponse"/> returned an Locked status code.
        /// </summary>
        public bool IsLocked => 423 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateLabel"/>. Underlying type Mivaza.Net.Model.Label
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateLabelApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateLabelApiResponse
        , ICreated<Mivaza.Net.Model.Label?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateLabelApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateLabelApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateLabel"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/labels</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Label}.RawContent"/> value.</param>
        public IssueCreateLabelApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateLabelApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateLabelApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Label"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Label? Created()
        {
            // A Label is read only for status 201; a 422 body is never parsed into a Label.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Label>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Label? result)
	    {
            // The out value must be assigned before the try in case Created() throws.
            result = null;
            try 
            {
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Logged with Created, the only status under which the read runs.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// False for wrong status, a parse failure or a null body alike.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateLabelApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateLabelApiResponse"/> returned an UnprocessableContent status code.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueCreateMilestone"/>. Underlying type Mivaza.Net.Model.Milestone
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueCreateMilestoneApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueCreateMilestoneApiResponse
        , ICreated<Mivaza.Net.Model.Milestone?>
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateMilestoneApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueCreateMilestoneApiResponse"/> class containing the result of <see cref="IIssueApi.IssueCreateMilestone"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/milestones</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Mivaza.Net.Model.Milestone}.RawContent"/> value.</param>
        public IssueCreateMilestoneApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueCreateMilestoneApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateMilestoneApiResponse"/> returned an Created status code.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;
        /// <summary>
        /// Returns the content of <see cref="Mivaza.Net.Model.Milestone"/>.
        /// <remarks>The content will be deserialized from the <see cref="Mivaza.Net.Client.ApiResponse.RawContent"/> property.</remarks>
        /// </summary>
        /// <returns></returns>
        public Mivaza.Net.Model.Milestone? Created()
        {
            // Reads a Milestone only on 201; anything else returns null unread.
            return IsCreated ? System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Milestone>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Returns true if the content is successfully deserialized, otherwise false.
        /// </summary>
        /// <returns></returns>
	    public bool TryCreated(out Mivaza.Net.Model.Milestone? result)
	    {
            // Preset null so the catch path leaves a defined result.
            result = null;
            try 
            {
                result = Created();
            }
            catch (System.Exception e) 
            {
                // Records the exception from reading the 201 body; the exception itself is not
                // rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
            }
			// True only when the status was 201 and the body parsed to a non-null Milestone.
			return result is not null;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueCreateMilestoneApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueDelete"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueDeleteApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueDeleteApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueDeleteApiResponse"/> class containing the result of <see cref="IIssueApi.IssueDelete"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueDeleteApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteApiResponse"/> returned an NoContent status code.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueDeleteComment"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueDeleteCommentApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueDeleteCommentApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueDeleteCommentApiResponse"/> class containing the result of <see cref="IIssueApi.IssueDeleteComment"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/comments/{id}</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueDeleteCommentApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentApiResponse"/> returned an NoContent status code.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueDeleteCommentDeprecated"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueDeleteCommentDeprecatedApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueDeleteCommentDeprecatedApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentDeprecatedApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueDeleteCommentDeprecatedApiResponse"/> class containing the result of <see cref="IIssueApi.IssueDeleteCommentDeprecated"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/comments/{id}</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueDeleteCommentDeprecatedApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentDeprecatedApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentDeprecatedApiResponse"/> returned an NoContent status code.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentDeprecatedApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentDeprecatedApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueDeleteCommentReaction"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IssueDeleteCommentReactionApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueDeleteCommentReactionApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentReactionApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueDeleteCommentReactionApiResponse"/> class containing the result of <see cref="IIssueApi.IssueDeleteCommentReaction"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/comments/{id}/reactions</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueDeleteCommentReactionApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteCommentReactionApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentReactionApiResponse"/> returned an OK status code.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentReactionApiResponse"/> returned an Forbidden status code.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteCommentReactionApiResponse"/> returned an NotFound status code.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode) => Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
    }
    /// <summary>
    /// Represents the response from <inheritdoc cref="IIssueApi.IssueDeleteIssueAttachment"/>. There is no underlying type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class IssueDeleteIssueAttachmentApiResponse
    :
        Mivaza.Net.Client.ApiResponse
        , IIssueDeleteIssueAttachmentApiResponse
    {
        /// <summary>
        /// The logger instance
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteIssueAttachmentApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="IssueApi.IssueDeleteIssueAttachmentApiResponse"/> class containing the result of <see cref="IIssueApi.IssueDeleteIssueAttachment"/> 
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path">https://localhost:7171/repos/{owner}/{repo}/issues/{index}/assets/{attachment_id}</param>
        /// <param name="requestedAt">When the API was requested.</param>
        /// <param name="jsonSerializerOptions">The <see cref="System.Text.Json.JsonSerializerOptions"/> used when attempting to deserialize the <see cref="Mivaza.Net.Client.ApiResponse{Object}.RawContent"/> value.</param>
        public IssueDeleteIssueAttachmentApiResponse(
			Microsoft.Extensions.Logging.ILogger<Mivaza.Net.Api.IssueApi.IssueDeleteIssueAttachmentApiResponse> logger,
			System.Net.Http.HttpRequestMessage httpRequestMessage,
			System.Net.Http.HttpResponseMessage httpResponseMessage,
			string rawContent,
			string path,
			System.DateTime requestedAt,
			System.Text.Json.JsonSerializerOptions jsonSerializerOptions
        ) : base(
            httpRequestMessage,
			httpResponseMessage,
			rawContent,
			path,
			requestedAt,
			jsonSerializerOptions
        )
        {
            // This class is partial, so other declarations of it may add members; only IsNoContent
            // is declared here.
            Logger = logger;
        }
        /// <summary>
        /// Returns true if <see cref="Mivaza.Net.Api.IssueApi.IssueDeleteIssueAttachmentApiResponse"/> returned an NoContent status code.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;
    }
}
