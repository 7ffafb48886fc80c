using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// Provides a non-generic contract for the ApiResponse wrapper.
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// The status code of the response
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// The raw content of this response.
        /// </summary>
        string RawContent { get; }

        /// <summary>
        /// The path template of the operation that was called.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// When the request was made, in UTC.
        /// </summary>
        DateTime RequestedAt { get; }

        /// <summary>
        /// When the response was read, in UTC.
        /// </summary>
        DateTime DownloadedAt { get; }
    }

    /// <summary>
    /// An interface for responses of type Ok
    /// </summary>
    public interface IOk<TType> : IApiResponse
    {
        /// <summary>
        /// Deserializes the response if the response is Ok
        /// </summary>
        TType Ok();

        /// <summary>
        /// Returns true if the response is Ok and the deserialized response is not null
        /// </summary>
        bool TryOk(out TType result);
    }

    /// <summary>
    /// An interface for responses of type Created
    /// </summary>
    public interface ICreated<TType> : IApiResponse
    {
        /// <summary>
        /// Deserializes the response if the response is Created
        /// </summary>
        TType Created();

        /// <summary>
        /// Returns true if the response is Created and the deserialized response is not null
        /// </summary>
        bool TryCreated(out TType result);
    }

    /// <summary>
    /// An interface for responses of type Accepted
    /// </summary>
    public interface IAccepted<TType> : IApiResponse
    {
        /// <summary>
        /// Deserializes the response if the response is Accepted
        /// </summary>
        TType Accepted();

        /// <summary>
        /// Returns true if the response is Accepted and the deserialized response is not null
        /// </summary>
        bool TryAccepted(out TType result);
    }

    /// <summary>
    /// An interface for responses of type ResetContent
    /// </summary>
    public interface IResetContent<TType> : IApiResponse
    {
        /// <summary>
        /// Deserializes the response if the response is ResetContent
        /// </summary>
        TType ResetContent();

        /// <summary>
        /// Returns true if the response is ResetContent and the deserialized response is not null
        /// </summary>
        bool TryResetContent(out TType result);
    }

    /// <summary>
    /// An interface for responses of type Conflict
    /// </summary>
    public interface IConflict<TType> : IApiResponse
    {
        /// <summary>
        /// Deserializes the response if the response is Conflict
        /// </summary>
        TType Conflict();

        /// <summary>
        /// Returns true if the response is Conflict and the deserialized response is not null
        /// </summary>
        bool TryConflict(out TType result);
    }

    /// <summary>
    /// API Response
    /// </summary>
    public partial class ApiResponse : IApiResponse
    {
        /// <summary>
        /// The options used to read the content, shared by every response.
        /// </summary>
        protected readonly JsonSerializerOptions _jsonSerializerOptions;

        /// <summary>
        /// The status code of the response
        /// </summary>
        public HttpStatusCode StatusCode { get; }

        /// <summary>
        /// The raw content of this response, read before the response message was disposed.
        /// </summary>
        public string RawContent { get; }

        /// <summary>
        /// The path template of the operation that was called.
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// When the request was made, in UTC.
        /// </summary>
        public DateTime RequestedAt { get; }

        /// <summary>
        /// When the response was read, in UTC.
        /// </summary>
        public DateTime DownloadedAt { get; } = DateTime.UtcNow;

        /// <summary>
        /// The bytes of the content as they came, for a call whose content is a file rather than text; null for the others.
        /// </summary>
        public byte[] ContentBytes { get; init; }

        /// <summary>
        /// Construct the response using an HttpResponseMessage
        /// </summary>
        public ApiResponse(HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions)
        {
            StatusCode = httpResponseMessage.StatusCode;
            RawContent = rawContent;
            Path = path;
            RequestedAt = requestedAt;
            _jsonSerializerOptions = jsonSerializerOptions;
        }
    }
}
