/*
 * Response wrappers for five issue endpoints: tracked times, unlock, move pin, pin and unpin. Each
 * constructor shown hands the request, response, raw body, path, request time and serializer
 * options to the base ApiResponse and keeps only a typed logger itself. Callers classify a result
 * through boolean properties that each compare the integer status code with one exact value, so a
 * status not listed leaves every flag false. For tracked times, TryOk turns the throwing Ok()
 * accessor into a bool-plus-out call and logs a failure instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// Represents the response of the IssueTrackedTimes request.
        /// </summary>
        public partial class IssueTrackedTimesApiResponse : Client.ApiResponse, IIssueTrackedTimesApiResponse
        {
            /// <summary>
            /// Returns true only when Ok() yields a non-null list; any exception from Ok() is
            /// caught and logged rather than rethrown, so a failed parse and a null result both
            /// come back as false.
            /// </summary>
            public bool TryOk(out List<Mivaza.Net.Model.TrackedTime>? result)
            {
                // Resetting first keeps the out value null when Ok() throws, because the
                // assignment below never completes in that case.
                result = null;

                try
                {
                    result = Ok();
                }
                catch(Exception e)
                {
                    // The status logged is fixed at OK because only the 200 payload is being read
                    // here, whatever code the response actually carried.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }

                // Success is judged by the value rather than by the absence of an exception, so a
                // null returned from Ok() also reports false.
                return result != null;
            }

            /// <summary>
            /// Exact match on the numeric code; a 200, a 403 or any other value gives false.
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs the exception with the status as the structured {code} value, so log output can
            /// be filtered by the status whose body failed to parse.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Represents the response of the IssueUnlockIssue request.
        /// </summary>
        public class IssueUnlockIssueApiResponse : Client.ApiResponse, IIssueUnlockIssueApiResponse
        {
            /// <summary>
            /// Typed logger supplied by the caller and held for the life of the response; the error
            /// helper at the end of this class writes through it.
            /// </summary>
            public ILogger<IssueUnlockIssueApiResponse> Logger { get; }

            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public IssueUnlockIssueApiResponse(ILogger<IssueUnlockIssueApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Only the logger is stored here; every other argument goes to the base
                // constructor.
                Logger = logger;
            }

            /// <summary>
            /// For a 204 this is true while IsForbidden and IsNotFound are false; a 200 leaves all
            /// three flags false, since each checks one code only.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Same shape as the tracked-times helper: the exception plus the status under the
            /// {code} placeholder, at error level.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Represents the response of the MoveIssuePin request.
        /// </summary>
        public class MoveIssuePinApiResponse : Client.ApiResponse, IMoveIssuePinApiResponse
        {
            /// <summary>
            /// Logger kept for this response type alone, so entries carry the move-pin category.
            /// </summary>
            public ILogger<MoveIssuePinApiResponse> Logger { get; }

            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public MoveIssuePinApiResponse(ILogger<MoveIssuePinApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// The three flags test 204, 403 and 404 in turn and at most one can be true for a
            /// given response.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Represents the response of the PinIssue request.
        /// </summary>
        public class PinIssueApiResponse : Client.ApiResponse, IPinIssueApiResponse
        {
            /// <summary>
            /// Logger for the pin response, stored once by the constructor and never reassigned.
            /// </summary>
            public ILogger<PinIssueApiResponse> Logger { get; }

            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public PinIssueApiResponse(ILogger<PinIssueApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Success for this request is read from 204; a 200 would leave this false.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Takes the status as a parameter, so the caller decides which code the log entry
            /// names.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <summary>
        /// Represents the response of the UnpinIssue request.
        /// </summary>
        public class UnpinIssueApiResponse : Client.ApiResponse, IUnpinIssueApiResponse
        {
            /// <summary>
            /// Logger for the unpin response; its category differs from the pin response so the two
            /// can be told apart in logs.
            /// </summary>
            public ILogger<UnpinIssueApiResponse> Logger { get; }

            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public UnpinIssueApiResponse(ILogger<UnpinIssueApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
            }

            /// <summary>
            /// Like the other flags here, a cast to int of StatusCode compared with a single
            /// literal, so a 205 or 200 is not counted.
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            public bool IsForbidden => 403 == (int)StatusCode;

            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Writes one error entry per call and returns nothing, leaving the response state
            /// unchanged.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }
    }
}
