using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a receiver of HTTP responses.
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public partial class IssueListIssueDependenciesApiResponse : Client.ApiResponse, IIssueListIssueDependenciesApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.Issue>>
        {
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueListIssueDependenciesApiResponse(Microsoft.Extensions.Logging.ILogger<IssueListIssueDependenciesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Logger is only read when a 200 body fails to deserialize. A null logger goes
                // unnoticed until then, and then the logging call fails inside the catch block, so
                // the exception escapes TryOk instead of being swallowed.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.Issue> Ok()
            {
                // Any status other than exactly 200 returns null without reading the body. Callers
                // cannot tell "wrong status" from a 200 whose body is the JSON literal null, so
                // check IsOk first when the difference matters.
                if (!IsOk)
                    return default;

                // Throws JsonException when the body is not valid JSON or does not fit a list of
                // issues, and an empty body also fails to parse. A body of [] gives an empty list,
                // not null.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Issue>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.Issue> result)
            {
                // Assigned before the try so the out parameter is always set, and stays null when
                // Ok throws.
                result = default;
                try
                {
                    // Ok only throws from deserialization, because a non-200 status makes it
                    // return null rather than throw.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The code is fixed at 200 because Ok only parses a 200 body, so any exception
                    // caught here came from one. The exception is logged and swallowed, and the
                    // caller sees only false.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False covers three cases: the status was not 200, the body did not parse, or the
                // body was null. True means a non-null list, which may still be empty.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was a "Not Found".
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The exception goes first so the log entry keeps its stack trace. The enum fills
                // {code} and is printed by name, so 200 appears as "OK" and 201 as "Created".
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueListIssuesApiResponse : Client.ApiResponse, IIssueListIssuesApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.Issue>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueListIssuesApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueListIssuesApiResponse(Microsoft.Extensions.Logging.ILogger<IssueListIssuesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The base class keeps the raw body, path, timestamp and serializer options. This
                // class adds only the typed logger that TryOk reports through.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.Issue> Ok()
            {
                // Only 200 counts here. Another success code such as 204 also returns null.
                if (!IsOk)
                    return default;

                // The body is parsed again on every call, and nothing is cached. Calling Ok twice
                // does the work twice and returns two separate lists.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Issue>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.Issue> result)
            {
                // Starts at null so that a failed parse leaves the caller with null rather than a
                // partly built list.
                result = default;
                try
                {
                    // A body that parses but holds nulls inside the array still counts as success.
                    // Only a null top-level result makes TryOk return false.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200 for the same reason as in Ok: parsing is only attempted on
                    // that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // A 404 also gives false, so inspect IsNotFound to tell a missing resource from a
                // bad body.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was a "Not Found".
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Failures are reported as errors through this class's typed logger. The log
                // category is therefore this response type, not IssueApi.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueListLabelsApiResponse : Client.ApiResponse, IIssueListLabelsApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.Label>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueListLabelsApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueListLabelsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueListLabelsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger passed in is stored as given. Every other field comes from the base
                // constructor.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.Label> Ok()
            {
                // A 403 or 404 reply never reaches the deserializer, so its body is not checked
                // for shape.
                if (!IsOk)
                    return default;

                // Expects a JSON array of labels, and a single label object fails to parse here.
                // The result is a new list on each call.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Label>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.Label> result)
            {
                // TryOk returns this null unchanged when Ok throws.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Deserialization errors are logged, not rethrown. A caller that needs the
                    // exception must call Ok directly.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty array still returns true, because the check is for null, not for count.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was a "Not Found".
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The {code} placeholder is a structured-logging field, so log sinks can filter on
                // it.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueLockIssueApiResponse : Client.ApiResponse, IIssueLockIssueApiResponse, Client.IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueLockIssueApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueLockIssueApiResponse(Microsoft.Extensions.Logging.ILogger<IssueLockIssueApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // No typed body is read for this operation. Success is a 204 with no content, and
                // callers check IsNoContent, IsForbidden or IsNotFound. A status outside these,
                // such as 500, leaves all three false.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message is 204
            /// </summary>
            public bool IsNoContent => (int)StatusCode == 204;

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Same message template as every other wrapper, so a single log query finds
                // deserialization failures from all of them.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssuePostCommentReactionApiResponse : Client.ApiResponse, IIssuePostCommentReactionApiResponse, Client.IApiResponse, Client.IOk<Mivaza.Net.Model.Reaction>, Client.ICreated<Mivaza.Net.Model.Reaction>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssuePostCommentReactionApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssuePostCommentReactionApiResponse(Microsoft.Extensions.Logging.ILogger<IssuePostCommentReactionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This response has two success shapes, 200 and 201, that carry the same Reaction
                // type.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Reaction Ok()
            {
                // Ok returns null on a 201, and Created returns null on a 200. A caller that
                // accepts either status must try both or check the status first.
                if (!IsOk)
                    return default;

                // Expects a single reaction object, and a JSON array body fails here.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Reaction>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out Mivaza.Net.Model.Reaction result)
            {
                // Reset before the try so a caught exception leaves result null.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200 because Ok parses only on that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // A body of null and a non-200 status give the same false.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsCreated => (int)StatusCode == 201;

            /// <summary>
            /// Created
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Reaction Created()
            {
                // Only exactly 201 is parsed. A 200 here returns null, even though Ok would read
                // the same body.
                if (!IsCreated)
                    return default;

                // Parses RawContent again; it is not shared with any earlier Ok call.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Reaction>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryCreated(out Mivaza.Net.Model.Reaction result)
            {
                // Created can throw only while parsing, since a status mismatch returns null.
                result = default;
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // Logged as 201, matching the only status on which Created parses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // False also covers a 200 response, which TryOk handles, and the 403 and 404
                // cases.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Both TryOk and TryCreated report here, and the status code tells which body
                // failed.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssuePostIssueReactionApiResponse : Client.ApiResponse, IIssuePostIssueReactionApiResponse, Client.IApiResponse, Client.IOk<Mivaza.Net.Model.Reaction>, Client.ICreated<Mivaza.Net.Model.Reaction>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssuePostIssueReactionApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssuePostIssueReactionApiResponse(Microsoft.Extensions.Logging.ILogger<IssuePostIssueReactionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Same two-success layout as the comment-reaction response: 200 and 201 each have
                // their own Ok and Created pair.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Reaction Ok()
            {
                // Returns null unless the status is exactly 200.
                if (!IsOk)
                    return default;

                // The same Reaction type is read for 200 and 201. Only the status decides which
                // accessor parses.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Reaction>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out Mivaza.Net.Model.Reaction result)
            {
                result = default;
                try
                {
                    // Ok returns null rather than throwing for a 201, so TryOk on a 201 yields
                    // false without logging anything.
                    result = Ok();
                }
                catch (Exception e)
                {
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True only for a 200 with a non-null reaction.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsCreated => (int)StatusCode == 201;

            /// <summary>
            /// Created
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Reaction Created()
            {
                // Returns null unless the status is exactly 201.
                if (!IsCreated)
                    return default;

                // Each call builds a new Reaction from the raw text.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Reaction>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryCreated(out Mivaza.Net.Model.Reaction result)
            {
                result = default;
                try
                {
                    result = Created();
                }
                catch (Exception e)
                {
                    // The logged code is 201 because Created reads the body only on that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Created);
                }

                // False for every status except 201, and for a 201 whose body fails or is null.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The exception object travels with the entry, so serializer position details stay
                // available in the log.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueRemoveIssueBlockingApiResponse : Client.ApiResponse, IIssueRemoveIssueBlockingApiResponse, Client.IApiResponse, Client.IOk<Mivaza.Net.Model.Issue>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueRemoveIssueBlockingApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueRemoveIssueBlockingApiResponse(Microsoft.Extensions.Logging.ILogger<IssueRemoveIssueBlockingApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // A single issue comes back on success, unlike the list-returning dependency and
                // search responses.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Issue Ok()
            {
                // Status 404 and any other status return null here without reading the body.
                if (!IsOk)
                    return default;

                // Expects one issue object, so an array body throws JsonException.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out Mivaza.Net.Model.Issue result)
            {
                result = default;
                try
                {
                    // Any deserialization failure is caught below and turned into false.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with 200, the only status on which Ok parses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // On a 404 this is false with nothing logged, because Ok returns null before
                // parsing.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The level is error even though TryOk goes on and returns false normally.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueRemoveIssueDependenciesApiResponse : Client.ApiResponse, IIssueRemoveIssueDependenciesApiResponse, Client.IApiResponse, Client.IOk<Mivaza.Net.Model.Issue>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueRemoveIssueDependenciesApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueRemoveIssueDependenciesApiResponse(Microsoft.Extensions.Logging.ILogger<IssueRemoveIssueDependenciesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Besides 200 and 404 this wrapper recognises 423. Comparing the integer status
                // works for any code, including ones the HttpStatusCode enum may not name.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public Mivaza.Net.Model.Issue Ok()
            {
                if (!IsOk)
                    return default;

                // Returns a single issue even though the operation concerns dependencies.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Issue>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out Mivaza.Net.Model.Issue result)
            {
                result = default;
                try
                {
                    // A 423 or 404 reply returns null here without an exception.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200 because parsing happens only for that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // False for 404, 423, any other status, a bad body, or a null body.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Returns if the request message is 423
            /// </summary>
            public bool IsLocked => (int)StatusCode == 423;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Uses the typed logger, so entries are categorised under this response class.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueRemoveLabelApiResponse : Client.ApiResponse, IIssueRemoveLabelApiResponse, Client.IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueRemoveLabelApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueRemoveLabelApiResponse(Microsoft.Extensions.Logging.ILogger<IssueRemoveLabelApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // No body type applies to this response; the outcome comes only from the status
                // checks for 204, 403, 404 and 422.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message is 204
            /// </summary>
            public bool IsNoContent => (int)StatusCode == 204;

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Returns if the request message is 422
            /// </summary>
            public bool IsUnprocessableContent => (int)StatusCode == 422;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Same template as the other wrappers. The code is logged by enum name when it has
                // one, and otherwise as its number.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueReplaceLabelsApiResponse : Client.ApiResponse, IIssueReplaceLabelsApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.Label>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueReplaceLabelsApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueReplaceLabelsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueReplaceLabelsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This wrapper returns the full label list after replacement, with the same shape
                // as the label listing response.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.Label> Ok()
            {
                // A 403 or 404 returns null before any parsing.
                if (!IsOk)
                    return default;

                // Expects a JSON array of labels. [] gives an empty list, which TryOk treats as
                // success.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Label>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.Label> result)
            {
                result = default;
                try
                {
                    // Parsing errors are caught below, so TryOk never throws for a bad body.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200 because Ok only deserializes on that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // Null means failure or a non-200 status. An empty list still returns true.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Errors are logged, not rethrown, so they appear only in the log.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueResetTimeApiResponse : Client.ApiResponse, IIssueResetTimeApiResponse, Client.IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueResetTimeApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueResetTimeApiResponse(Microsoft.Extensions.Logging.ILogger<IssueResetTimeApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // No body is read for this operation; success is a 204. Of 204, 400, 403 and 404,
                // at most one check is true for a given response.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message is 204
            /// </summary>
            public bool IsNoContent => (int)StatusCode == 204;

            /// <summary>
            /// Returns if the request message is 400
            /// </summary>
            public bool IsBadRequest => (int)StatusCode == 400;

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The logged value is the enum, so 400 would appear as "BadRequest" in the entry.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueSearchIssuesApiResponse : Client.ApiResponse, IIssueSearchIssuesApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.Issue>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueSearchIssuesApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueSearchIssuesApiResponse(Microsoft.Extensions.Logging.ILogger<IssueSearchIssuesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Search results arrive as a list of issues. Status 400 and 422 are recognised but
                // carry no typed body here.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.Issue> Ok()
            {
                // A 400 or 422 returns null without parsing the error body.
                if (!IsOk)
                    return default;

                // Parsed again on each call, so cache the result when reading it more than once.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.Issue>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.Issue> result)
            {
                result = default;
                try
                {
                    // Exceptions here come only from deserialization of a 200 body.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200, the only status Ok parses.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // An empty search result is [] and returns true. False means no usable list.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message is 400
            /// </summary>
            public bool IsBadRequest => (int)StatusCode == 400;

            /// <summary>
            /// Returns if the request message is 422
            /// </summary>
            public bool IsUnprocessableContent => (int)StatusCode == 422;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Search failures log under this response type's category.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueStartStopWatchApiResponse : Client.ApiResponse, IIssueStartStopWatchApiResponse, Client.IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueStartStopWatchApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueStartStopWatchApiResponse(Microsoft.Extensions.Logging.ILogger<IssueStartStopWatchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // IsCreated is only a status check here, and no body is read even on 201. A 409 is
                // reported separately through IsConflict.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message is 201
            /// </summary>
            public bool IsCreated => (int)StatusCode == 201;

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Returns if the request message is 409
            /// </summary>
            public bool IsConflict => (int)StatusCode == 409;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The template and arguments match every other wrapper in this class.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueStopStopWatchApiResponse : Client.ApiResponse, IIssueStopStopWatchApiResponse, Client.IApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueStopStopWatchApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueStopStopWatchApiResponse(Microsoft.Extensions.Logging.ILogger<IssueStopStopWatchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // As with starting the watch, only the status is inspected: 201, 403, 404 or 409.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message is 201
            /// </summary>
            public bool IsCreated => (int)StatusCode == 201;

            /// <summary>
            /// Returns if the request message is 403
            /// </summary>
            public bool IsForbidden => (int)StatusCode == 403;

            /// <summary>
            /// Returns if the request message is 404
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Returns if the request message is 409
            /// </summary>
            public bool IsConflict => (int)StatusCode == 409;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // Logs by status name, so 201 would appear as "Created".
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public class IssueSubscriptionsApiResponse : Client.ApiResponse, IIssueSubscriptionsApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.User>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueSubscriptionsApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueSubscriptionsApiResponse(Microsoft.Extensions.Logging.ILogger<IssueSubscriptionsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Success yields a list of users, which is the only typed body this wrapper reads.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.User> Ok()
            {
                // A 404 returns null without reading the body.
                if (!IsOk)
                    return default;

                // Expects a JSON array of users. [] gives an empty list, not null.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.User>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Executes an action if present.
            /// </summary>
            /// <param name="result"></param>
            public bool TryOk(out List<Mivaza.Net.Model.User> result)
            {
                result = default;
                try
                {
                    // Parse failures are caught below and reported through the logger.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as 200 because Ok parses only on that status.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }

                // True for any non-null list, including an empty one.
                return result != null;
            }

            /// <summary>
            /// Returns if the request message was a "Not Found".
            /// </summary>
            public bool IsNotFound => (int)StatusCode == 404;

            /// <summary>
            /// Default implementation for <see cref="OnDeserializationError"/>.
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                // The exception is kept with the entry for diagnosis.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// A <see cref="Microsoft.Extensions.Logging.ILogger"/> instance propogated from the <see cref="IssueApi"/>.
        /// </summary>
        public partial class IssueTrackedTimesApiResponse : Client.ApiResponse, IIssueTrackedTimesApiResponse, Client.IApiResponse, Client.IOk<List<Mivaza.Net.Model.TrackedTime>>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<IssueTrackedTimesApiResponse> Logger { get; }
            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueTrackedTimesApiResponse(Microsoft.Extensions.Logging.ILogger<IssueTrackedTimesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The logger is stored for error reporting on the tracked-time list.
                this.Logger = logger;
            }

            /// <summary>
            /// Returns if the request message was successful.
            /// </summary>
            public bool IsOk => (int)StatusCode == 200;

            /// <summary>
            /// OK
            /// </summary>
            /// <exception cref="Client.ApiException"></exception>
            public List<Mivaza.Net.Model.TrackedTime> Ok()
            {
                // Any status other than exactly 200 returns null before parsing.
                if (!IsOk)
                    return default;

                // Expects a JSON array of tracked times and throws JsonException on any other
                // shape. An empty array gives an empty list.
                return JsonSerializer.Deserialize<List<Mivaza.Net.Model.TrackedTime>>(RawContent, _jsonSerializerOptions);
            }
        }
    }
}
