using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mime;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Polly;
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
        /// The response returned when the current user stops watching a repository.
        /// </summary>
        public partial class UserCurrentDeleteSubscriptionApiResponse : ApiResponse, IUserCurrentDeleteSubscriptionApiResponse
        {
            /// <summary>
            /// A logger instance.
            /// </summary>
            public ILogger<UserCurrentDeleteSubscriptionApiResponse> Logger { get; }

            /// <summary>
            /// Creates the response from the server's reply.
            /// </summary>
            public UserCurrentDeleteSubscriptionApiResponse(Microsoft.Extensions.Logging.ILogger<UserCurrentDeleteSubscriptionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Logger is set before OnCreated runs, so a partial implementation of OnCreated
                // can log through it.
                Logger = logger;
                // OnCreated is a partial method; when no implementation is supplied the call is
                // removed at compile time.
                OnCreated();
            }

            /// <summary>
            /// Called after the response has been created.
            /// </summary>
            partial void OnCreated();

            /// <summary>
            /// The response is an operation has succeeded
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

            /// <summary>
            /// The response is a repository or subscription doesn&#39;t exist
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// This only logs. The caller still receives false from TryOk and a null result, and
            /// the exception is not rethrown.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                #pragma warning disable CA2017 // Parameter count mismatch
                // The status code fills the {code} placeholder as a structured log value rather
                // than through string formatting.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
                #pragma warning restore CA2017 // Parameter count mismatch
            }
        }

        /// <summary>
        /// The response returned when the current user starts watching a repository.
        /// </summary>
        public partial class UserCurrentPutSubscriptionApiResponse : ApiResponse, IUserCurrentPutSubscriptionApiResponse
        {
            /// <summary>
            /// A logger instance.
            /// </summary>
            public ILogger<UserCurrentPutSubscriptionApiResponse> Logger { get; }

            /// <summary>
            /// Creates the response from the server's reply.
            /// </summary>
            public UserCurrentPutSubscriptionApiResponse(Microsoft.Extensions.Logging.ILogger<UserCurrentPutSubscriptionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
                OnCreated();
            }

            /// <summary>
            /// Called after the response has been created.
            /// </summary>
            partial void OnCreated();

            /// <summary>
            /// The response is an operation has succeeded
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the response if the response status code is 200.
            /// </summary>
            /// <returns>The deserialized response.</returns>
            public WatchInfo? Ok()
            {
                // Any status other than 200 yields null without parsing, so a 403 or 404 body is
                // never read as a WatchInfo.
                if (!IsOk)
                    return null; 

                // This throws JsonException when RawContent is not valid JSON for WatchInfo. If
                // the body is the JSON literal null, the result is null with no exception.
                return JsonSerializer.Deserialize<WatchInfo>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a value, if any, from the server response.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out WatchInfo? result)
            {
                // The catch covers every exception type, so a deserialization failure is logged
                // and reported as false instead of reaching the caller.
                try
                {
                    result = Ok();
                    // False here means either the status was not 200 or the body deserialized to
                    // null, and the caller cannot tell which.
                    return result != null;
                }
                catch (Exception e)
                {
                    // HttpStatusCode.OK is passed as a constant, since the only way to reach
                    // deserialization is through a 200 status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // The out parameter must be assigned on every path, so the catch path clears it
                // before returning.
                result = default;
                return false;
            }

            /// <summary>
            /// The response is when you don&#39;t have permission to watch repo
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// The response is when the repo doesn&#39;t exist
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// This is the same logging-only handler as in the other response types; it reports the
            /// failure but does not rethrow it.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                #pragma warning disable CA2017 // Parameter count mismatch
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
                #pragma warning restore CA2017 // Parameter count mismatch
            }
        }

        /// <summary>
        /// The response returned when listing the current user's tracked times.
        /// </summary>
        public partial class UserTrackedTimesApiResponse : ApiResponse, IUserTrackedTimesApiResponse
        {
            /// <summary>
            /// A logger instance.
            /// </summary>
            public ILogger<UserTrackedTimesApiResponse> Logger { get; }

            /// <summary>
            /// Creates the response from the server's reply.
            /// </summary>
            public UserTrackedTimesApiResponse(Microsoft.Extensions.Logging.ILogger<UserTrackedTimesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                Logger = logger;
                OnCreated();
            }

            /// <summary>
            /// Called after the response has been created.
            /// </summary>
            partial void OnCreated();

            /// <summary>
            /// The response is an operation has succeeded
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Deserializes the response if the response status code is 200.
            /// </summary>
            /// <returns>The deserialized response.</returns>
            public List<TrackedTime>? Ok()
            {
                // A 400, 403 or 404 reply returns null here, so callers should check the Is
                // properties to learn why.
                if (!IsOk)
                    return null; 

                // An empty JSON array deserializes to an empty list, not null, so TryOk returns
                // true for a user with no tracked times.
                return JsonSerializer.Deserialize<List<TrackedTime>>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return a value, if any, from the server response.
            /// </summary>
            /// <param name="result"></param>
            /// <returns></returns>
            public bool TryOk(out List<TrackedTime>? result)
            {
                // Exceptions are caught here so that TryOk never throws on a malformed body; the
                // error is logged instead.
                try
                {
                    result = Ok();
                    // A 200 reply with an empty list counts as success, because only a null result
                    // gives false.
                    return result != null;
                }
                catch (Exception e)
                {
                    // The status is fixed at OK, since Ok() parses only after confirming a 200
                    // status.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // Only the catch path ends here, leaving result null.
                result = default;
                return false;
            }

            /// <summary>
            /// The response is when ?since is after ?before
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

            /// <summary>
            /// The response is when the user has insufficient permissions
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

            /// <summary>
            /// The response is when the user or repo does not exist
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// This handler only logs; the failure reaches the caller through TryOk's false return.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
            {
                #pragma warning disable CA2017 // Parameter count mismatch
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
                #pragma warning restore CA2017 // Parameter count mismatch
            }
        }
    }
}
