using System;
using System.Collections.Generic;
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
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public partial class RepoGetRawFileOrLFSApiResponse : ApiResponse, IRepoGetRawFileOrLFSApiResponse
    {
        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetRawFileOrLFSApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetRawFileOrLFSApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Kept for the deserialization error log. The other arguments go to the base
            // constructor, and Ok later reads the content's bytes, which the caller sets as ContentBytes.
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public System.IO.Stream? Ok()
        {
            // The test is for exactly 200, not the whole 2xx range, so any other status returns
            // null without the content being read.
            if (!IsOk) return null;
            // The body is the file itself, not JSON: it is handed back as a stream of its bytes.
            return new System.IO.MemoryStream(ContentBytes);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out System.IO.Stream? result)
        {
            // Cleared before the try so the out parameter has a defined value on every path,
            // including when Ok throws part way through.
            result = null;
            try
            {
                 // A null from Ok, for a status other than 200, leaves result null and makes the
                 // method return false.
                 result = Ok();
            }
            catch(Exception e)
            {
                // Every exception type from Ok is caught and logged here and never rethrown, so
                // TryOk does not throw for a bad body. The status passed is always OK because Ok
                // only reads bodies of 200 replies.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False means a status other than 200.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          // The {code} placeholder is filled from the HttpStatusCode value, so structured log
          // sinks record the status as a named property and not only as text.
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetReleaseApiResponse : ApiResponse, IRepoGetReleaseApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetReleaseApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetReleaseApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetReleaseApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.Release? Ok()
        {
            if (!IsOk) return null;
            // Exact-200 rule again. A body that does not fit the Release model throws from here,
            // and only TryOk catches it.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Release>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.Release? result)
        {
            result = null;
            try
            {
                 // Ok is called inside the try so that serializer exceptions are logged here
                 // instead of reaching the caller.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False for a 404 reply, a JSON null body or a logged deserialization failure.
            // IsNotFound and IsOk separate the status cases.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetReleaseAttachmentApiResponse : ApiResponse, IRepoGetReleaseAttachmentApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetReleaseAttachmentApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetReleaseAttachmentApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetReleaseAttachmentApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.Attachment? Ok()
        {
            if (!IsOk) return null;
            // Deserialized with the shared serializer options passed to the constructor, so
            // property naming follows those options.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Attachment>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.Attachment? result)
        {
            result = null;
            try
            {
                 // Exceptions from Ok are logged and dropped, so result stays null and the method
                 // returns false.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False when the status is 404 or anything else but 200, and also when the body could
            // not be read.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetReleaseByTagApiResponse : ApiResponse, IRepoGetReleaseByTagApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetReleaseByTagApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetReleaseByTagApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetReleaseByTagApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.Release? Ok()
        {
            if (!IsOk) return null;
            // Reads the same Release model as RepoGetReleaseApiResponse, so both lookups yield
            // objects of one type.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Release>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.Release? result)
        {
            result = null;
            try
            {
                 // Same pattern: a throwing Ok leaves result null, and the error is logged with
                 // status OK.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // Same three false cases as the lookup by id: a non-200 status, a JSON null body, or a
            // logged deserialization error.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetRepoPermissionsApiResponse : ApiResponse, IRepoGetRepoPermissionsApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetRepoPermissionsApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetRepoPermissionsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetRepoPermissionsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.RepoCollaboratorPermission? Ok()
        {
            // Only a 200 body is read. A 403 or 404 reply gives null here, and IsForbidden or
            // IsNotFound tells which of the two it was.
            if (!IsOk) return null;
            // Reads a single permission object for one collaborator, so a JSON array body makes
            // the serializer throw instead of returning null.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.RepoCollaboratorPermission>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.RepoCollaboratorPermission? result)
        {
            result = null;
            try
            {
                 // Only a 200 body can reach the serializer, so any exception caught here comes
                 // from a 200 reply.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False also covers a 403 reply, because Ok returns null before reading the body for
            // any status other than 200.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Forbidden
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetReviewersApiResponse : ApiResponse, IRepoGetReviewersApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetReviewersApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetReviewersApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetReviewersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public List<Mivaza.Net.Model.User>? Ok()
        {
            if (!IsOk) return null;
            // An empty JSON array yields an empty list, not null. From a 200 reply, only the JSON
            // literal null gives null here.
            return System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.User>>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out List<Mivaza.Net.Model.User>? result)
        {
            result = null;
            try
            {
                 // A non-200 status returns null without throwing, so no log entry is written for
                 // it.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // True for an empty reviewer list, so a caller has to test the count as well as the
            // return value.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetRunnerRegistrationTokenApiResponse : ApiResponse, IRepoGetRunnerRegistrationTokenApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetRunnerRegistrationTokenApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetRunnerRegistrationTokenApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetRunnerRegistrationTokenApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;


        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetSingleCommitApiResponse : ApiResponse, IRepoGetSingleCommitApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetSingleCommitApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetSingleCommitApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetSingleCommitApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.Commit? Ok()
        {
            // A 404 or 422 reply returns null here without reading its body. IsNotFound and
            // IsUnprocessableContent tell those two statuses apart.
            if (!IsOk) return null;
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Commit>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.Commit? result)
        {
            result = null;
            try
            {
                 // Exceptions here come only from deserializing a 200 body; error statuses are
                 // screened out by Ok first.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False for a 422 reply as well as for a 404 reply or a bad body. Only IsOk separates
            // a failed request from a body that could not be read.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Indicates whether the response is Unprocessable Content
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetTagApiResponse : ApiResponse, IRepoGetTagApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetTagApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetTagApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetTagApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.Tag? Ok()
        {
            if (!IsOk) return null;
            // A non-200 status gives null without the body being read; IsNotFound then shows
            // whether it was 404.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Tag>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.Tag? result)
        {
            result = null;
            try
            {
                 // A null return from Ok is not logged; only exceptions produce a log entry.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False also when the tag body was the JSON literal null, which looks the same to the
            // caller as a 404.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetTagProtectionApiResponse : ApiResponse, IRepoGetTagProtectionApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetTagProtectionApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetTagProtectionApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetTagProtectionApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.TagProtection? Ok()
        {
            if (!IsOk) return null;
            // A malformed tag protection body throws from here; callers who want no exception use
            // TryOk.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.TagProtection>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.TagProtection? result)
        {
            result = null;
            try
            {
                 // The status logged for any caught exception is always OK, since other statuses
                 // never reach the serializer.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // Failures are logged through this class's own logger, so log filters keyed on the
            // category of this type apply.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetWikiPageApiResponse : ApiResponse, IRepoGetWikiPageApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetWikiPageApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetWikiPageApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetWikiPageApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.WikiPage? Ok()
        {
            if (!IsOk) return null;
            // Reads one wiki page object. An array or other mismatched body makes the serializer
            // throw.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.WikiPage>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.WikiPage? result)
        {
            result = null;
            try
            {
                 // Exceptions are caught here and not rethrown, so TryOk reports a bad page body
                 // only through its return value and the log.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False for a non-200 status, a JSON null body or a logged error; IsNotFound tells
            // whether the page was reported missing.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetWikiPageRevisionsApiResponse : ApiResponse, IRepoGetWikiPageRevisionsApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetWikiPageRevisionsApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetWikiPageRevisionsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetWikiPageRevisionsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public Mivaza.Net.Model.WikiCommitList? Ok()
        {
            if (!IsOk) return null;
            // Reads a single WikiCommitList object, not a bare array, so an array body makes the
            // serializer throw.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.WikiCommitList>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.WikiCommitList? result)
        {
            result = null;
            try
            {
                 // Any exception type is caught, not only serializer errors, and each is logged
                 // once at error level.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // False covers both a 404 reply and an unreadable body. Check IsNotFound before
            // treating false as a parse failure.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoGetWikiPagesApiResponse : ApiResponse, IRepoGetWikiPagesApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoGetWikiPagesApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoGetWikiPagesApiResponse(Microsoft.Extensions.Logging.ILogger<RepoGetWikiPagesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public List<Mivaza.Net.Model.WikiPageMetaData>? Ok()
        {
            if (!IsOk) return null;
            // An empty JSON array gives an empty list and not null, so "no pages" and "could not
            // read" stay distinct.
            return System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.WikiPageMetaData>>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out List<Mivaza.Net.Model.WikiPageMetaData>? result)
        {
            result = null;
            try
            {
                 // Same pattern: exceptions become a false return plus one error log entry.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // True even when the list has no entries. False means a non-200 status, a JSON null
            // body, or a logged deserialization error.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoListActionsSecretsApiResponse : ApiResponse, IRepoListActionsSecretsApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoListActionsSecretsApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoListActionsSecretsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoListActionsSecretsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public List<Mivaza.Net.Model.Secret>? Ok()
        {
            if (!IsOk) return null;
            // Same rule as the other list replies: an empty array is an empty list, and a JSON
            // null literal is null.
            return System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.Secret>>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out List<Mivaza.Net.Model.Secret>? result)
        {
            result = null;
            try
            {
                 // Exceptions from the serializer are logged with the exception object, so stack
                 // traces reach the log.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // True for an empty list of secrets. A body that fails to deserialize is logged at
            // error level, with the exception but not the raw body.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public class RepoListActivityFeedsApiResponse : ApiResponse, IRepoListActivityFeedsApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoListActivityFeedsApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoListActivityFeedsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoListActivityFeedsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public List<Mivaza.Net.Model.Activity>? Ok()
        {
            if (!IsOk) return null;
            // The list is built from the array entries in the order they appear in the body.
            return System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.Activity>>(RawContent, _jsonSerializerOptions);
        }


        /// <summary>
        /// Trys to deserialize the result
        /// </summary>
        public bool TryOk(out List<Mivaza.Net.Model.Activity>? result)
        {
            result = null;
            try
            {
                 // Nothing here retries; a failed read is logged once and the method returns
                 // false.
                 result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }
            // True for an empty activity list. False only when the status is not 200, the body is
            // the JSON literal null, or deserialization threw.
            return result != null;
        }

        /// <summary>
        /// Indicates whether the response is Not Found
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Logs an error that occurred while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
          Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response abstraction of httprequestmessage response.
    /// </summary>
    public partial class RepoListAllGitRefsApiResponse : ApiResponse, IRepoListAllGitRefsApiResponse
    {
        /// <summary>
        /// The logger
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<RepoListAllGitRefsApiResponse> Logger { get; }

        /// <summary>
        /// The constructor for the response
        /// </summary>
        public RepoListAllGitRefsApiResponse(Microsoft.Extensions.Logging.ILogger<RepoListAllGitRefsApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Indicates whether the api call was successful
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the response if successful
        /// </summary>
        public List<Mivaza.Net.Model.Reference>? Ok()
        {
            // Same exact-200 rule as the other replies; a 404 reply returns null without its body
            // being read.
            if (!IsOk) return null;
            // An empty JSON array yields an empty list. Here a malformed body reaches the caller
            // as a serializer exception, since this method has no catch.
            return System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.Reference>>(RawContent, _jsonSerializerOptions);
        }
    }
}
