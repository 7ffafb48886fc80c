using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using System.Net;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IRepositoryApi" />
    public sealed partial class RepositoryApi
    {
        /// <inheritdoc cref="IGetBlobApiResponse" />
        public partial class GetBlobApiResponse
        {
            /// <summary>
            /// Error-level log with a structured {code} placeholder, so the status is kept as its
            /// own field. The exception is attached so the full serializer error is recorded.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IGetRepoRunnerApiResponse" />
        public class GetRepoRunnerApiResponse : Mivaza.Net.Client.ApiResponse, IGetRepoRunnerApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetRepoRunnerApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="GetRepoRunnerApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetRepoRunnerApiResponse(ILogger<GetRepoRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // The base constructor has already stored the request, the response, the raw
                // content and the serializer options. Logger is get-only, so it can be set only
                // here.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Logs at error level. The status goes into the {code} field and the exception is
            /// attached.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IGetRepoRunnersApiResponse" />
        public class GetRepoRunnersApiResponse : Mivaza.Net.Client.ApiResponse, IGetRepoRunnersApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetRepoRunnersApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="GetRepoRunnersApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetRepoRunnersApiResponse(ILogger<GetRepoRunnersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Structured error log. {code} receives the HttpStatusCode value.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IGetRepoVariableApiResponse" />
        public class GetRepoVariableApiResponse : Mivaza.Net.Client.ApiResponse, IGetRepoVariableApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetRepoVariableApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="GetRepoVariableApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetRepoVariableApiResponse(ILogger<GetRepoVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Ok and TryOk depend on the base having stored RawContent and the serializer
                // options before this line runs. Logger must be non-null for TryOk's logging.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.ActionVariable if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.ActionVariable? Ok()
            {
                // The body is read only when the status is 200. Any other status returns null at
                // once, so a 404 body is never parsed as an ActionVariable. The trailing "!" only
                // silences the nullable warning. A body that is the JSON literal null still comes
                // back as null at runtime. Malformed JSON throws from the serializer and is not
                // caught here.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.ActionVariable>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.ActionVariable if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionVariable? result)
            {
                // The out parameter is cleared before the attempt. That way a throw inside Ok
                // leaves null, and the method's result rests only on what Ok actually returned.
                result = null;
                // Every exception type is caught here, not only JsonException. So a serializer
                // failure of any kind becomes a false result plus a log entry, and is not raised
                // to the caller.
                try
                {
                    // When the status is not 200, Ok returns null without throwing. TryOk then
                    // returns false with nothing logged.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status is passed as OK rather than the actual StatusCode. Ok
                    // deserializes only on 200, so that is the only status that can reach this
                    // catch.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False covers three cases: a status other than 200, a body that failed to
                // deserialize, or a body of JSON null. Check IsOk to tell the first case apart
                // from the other two.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Called only from TryOk's catch. Logger must be set, or this call itself throws from
            /// inside the catch and escapes TryOk.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IGetRepoVariablesListApiResponse" />
        public class GetRepoVariablesListApiResponse : Mivaza.Net.Client.ApiResponse, IGetRepoVariablesListApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetRepoVariablesListApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="GetRepoVariablesListApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetRepoVariablesListApiResponse(ILogger<GetRepoVariablesListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Logger must be non-null for TryOk's logging. It cannot be changed after
                // construction.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns List&lt;Model.ActionVariable&gt; if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public List<Mivaza.Net.Model.ActionVariable>? Ok()
            {
                // Same rule as the single-variable form: parse only on 200, otherwise null. An
                // empty JSON array gives an empty, non-null list. For example, "[]" yields Count
                // 0, and TryOk reports true for it.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.ActionVariable>>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns List&lt;Model.ActionVariable&gt; if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out List<Mivaza.Net.Model.ActionVariable>? result)
            {
                // Cleared first so a failed parse leaves the caller holding null, not a partly
                // built list.
                result = null;
                // Catches all exceptions so that TryOk never throws for a bad body. The failure is
                // logged instead.
                try
                {
                    // On a non-200 status this yields null without an exception or a log entry.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is fixed here because deserialization is only attempted when the status
                    // is 200.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // An empty list still counts as success. Only a null result, whether from the
                // status, a parse failure or a literal null body, gives false.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Called only from TryOk's catch. A null Logger would raise here and escape TryOk.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IGetTreeApiResponse" />
        public class GetTreeApiResponse : Mivaza.Net.Client.ApiResponse, IGetTreeApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<GetTreeApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="GetTreeApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public GetTreeApiResponse(ILogger<GetTreeApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned. TryOk needs it
                // non-null.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.GitTreeResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.GitTreeResponse? Ok()
            {
                // The tree body is parsed only for status 200. Other statuses return null without
                // touching RawContent. The "!" does not guard against a JSON null body, which
                // yields null.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.GitTreeResponse>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.GitTreeResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.GitTreeResponse? result)
            {
                // Reset first so that a throw in Ok leaves the out value null.
                result = null;
                // All exceptions are swallowed and logged, so callers see only the boolean.
                try
                {
                    // A non-200 status gives null here quietly, with no log line.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with OK because Ok only parses when the status is 200.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False means no usable tree. Use IsOk or the other Is properties to learn whether
                // the status or the body was the reason.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log carrying the exception and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IListActionTasksApiResponse" />
        public class ListActionTasksApiResponse : Mivaza.Net.Client.ApiResponse, IListActionTasksApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<ListActionTasksApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="ListActionTasksApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ListActionTasksApiResponse(ILogger<ListActionTasksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.ActionTaskResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.ActionTaskResponse? Ok()
            {
                // ActionTaskResponse is parsed only on 200. The 400, 403, 404, 409 and 422
                // statuses all return null here without reading the body. To learn which of them
                // applied, read the matching Is property.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.ActionTaskResponse>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.ActionTaskResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.ActionTaskResponse? result)
            {
                // Cleared so that a throw in Ok leaves null behind.
                result = null;
                // Catches every exception type, not only JSON errors.
                try
                {
                    // Returns null without throwing for any status other than 200.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The status logged is always OK, since that is the only status that gets
                    // parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // True only when a non-null task response was produced.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Conflict.
            /// </summary>
            public bool IsConflict => 409 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log carrying the exception and the status in {code}. It relies on the
            /// Logger set in the constructor.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IListForksApiResponse" />
        public class ListForksApiResponse : Mivaza.Net.Client.ApiResponse, IListForksApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<ListForksApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="ListForksApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ListForksApiResponse(ILogger<ListForksApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned. TryOk needs it
                // non-null.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns List&lt;Model.Repository&gt; if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public List<Mivaza.Net.Model.Repository>? Ok()
            {
                // The list of forks is parsed only on 200, and a 404 returns null. A body of "[]"
                // yields an empty list, not null.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<List<Mivaza.Net.Model.Repository>>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns List&lt;Model.Repository&gt; if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out List<Mivaza.Net.Model.Repository>? result)
            {
                // Reset first so that a parse failure leaves null.
                result = null;
                // Swallows every exception from deserialization and logs it.
                try
                {
                    // A 404 reaches here as null with no exception.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as OK because only a 200 body is ever parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // An empty fork list counts as success. Null, from a 404, a failed parse or a JSON
                // null body, gives false.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// The structured template keeps the status as a separate log field.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRejectRepoTransferApiResponse" />
        public class RejectRepoTransferApiResponse : Mivaza.Net.Client.ApiResponse, IRejectRepoTransferApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RejectRepoTransferApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RejectRepoTransferApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RejectRepoTransferApiResponse(ILogger<RejectRepoTransferApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.Repository if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.Repository? Ok()
            {
                // The repository is parsed only on 200. A 403 or 404 returns null without reading
                // the body.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.Repository if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.Repository? result)
            {
                // Cleared so that a throw leaves null.
                result = null;
                // Every exception type is caught and logged here.
                try
                {
                    // Null for 403 and 404, with no log entry.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // The fixed OK status matches the only case in which Ok parses.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // True only when a repository object was produced.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Called only from TryOk's catch. Logger must not be null there.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoAddCollaboratorApiResponse" />
        public class RepoAddCollaboratorApiResponse : Mivaza.Net.Client.ApiResponse, IRepoAddCollaboratorApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoAddCollaboratorApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoAddCollaboratorApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoAddCollaboratorApiResponse(ILogger<RepoAddCollaboratorApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log with the exception attached and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoAddPushMirrorApiResponse" />
        public class RepoAddPushMirrorApiResponse : Mivaza.Net.Client.ApiResponse, IRepoAddPushMirrorApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoAddPushMirrorApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoAddPushMirrorApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoAddPushMirrorApiResponse(ILogger<RepoAddPushMirrorApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned. TryOk needs it
                // non-null.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.PushMirror if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.PushMirror? Ok()
            {
                // The push mirror is parsed only on 200. A 400, 403 or 404 returns null without
                // reading the body.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.PushMirror>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.PushMirror if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.PushMirror? result)
            {
                // Reset first so that the out value is null after a failed parse.
                result = null;
                // Catches all exceptions, not only JsonException.
                try
                {
                    // Null without throwing for statuses other than 200.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // OK is passed because deserialization only happens on 200.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // False for any status other than 200, for a bad body, or for a body of JSON null.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is BadRequest.
            /// </summary>
            public bool IsBadRequest => 400 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Called only from TryOk's catch. A null Logger would throw from inside the catch.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoAddTeamApiResponse" />
        public class RepoAddTeamApiResponse : Mivaza.Net.Client.ApiResponse, IRepoAddTeamApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoAddTeamApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoAddTeamApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoAddTeamApiResponse(ILogger<RepoAddTeamApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is MethodNotAllowed.
            /// </summary>
            public bool IsMethodNotAllowed => 405 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log with the exception attached and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoAddTopicApiResponse" />
        public class RepoAddTopicApiResponse : Mivaza.Net.Client.ApiResponse, IRepoAddTopicApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoAddTopicApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoAddTopicApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoAddTopicApiResponse(ILogger<RepoAddTopicApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log with the exception attached and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoApplyDiffPatchApiResponse" />
        public class RepoApplyDiffPatchApiResponse : Mivaza.Net.Client.ApiResponse, IRepoApplyDiffPatchApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoApplyDiffPatchApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoApplyDiffPatchApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoApplyDiffPatchApiResponse(ILogger<RepoApplyDiffPatchApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned. TryOk needs it
                // non-null.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is OK.
            /// </summary>
            public bool IsOk => 200 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.FileResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.FileResponse? Ok()
            {
                // The FileResponse is parsed only on 200. A 404 or 423 returns null and the body
                // is ignored.
                return !IsOk ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.FileResponse>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.FileResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.OK"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryOk(out Mivaza.Net.Model.FileResponse? result)
            {
                // Cleared so that a throw in Ok leaves null.
                result = null;
                // All exceptions are swallowed and logged, so this method does not throw for a bad
                // body.
                try
                {
                    // Null for 404 and 423, with no log entry.
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged as OK, the only status that is ever parsed.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
                }
                // True only when a FileResponse object was produced.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Locked.
            /// </summary>
            public bool IsLocked => 423 == (int) StatusCode;
    
            /// <summary>
            /// Called only from TryOk's catch. Logger must not be null there.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoCancelScheduledAutoMergeApiResponse" />
        public class RepoCancelScheduledAutoMergeApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCancelScheduledAutoMergeApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoCancelScheduledAutoMergeApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoCancelScheduledAutoMergeApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoCancelScheduledAutoMergeApiResponse(ILogger<RepoCancelScheduledAutoMergeApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Locked.
            /// </summary>
            public bool IsLocked => 423 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log with the exception attached and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoChangeFilesApiResponse" />
        public class RepoChangeFilesApiResponse : Mivaza.Net.Client.ApiResponse, IRepoChangeFilesApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoChangeFilesApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoChangeFilesApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoChangeFilesApiResponse(ILogger<RepoChangeFilesApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned. TryCreated needs it
                // non-null.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Created.
            /// </summary>
            public bool IsCreated => 201 == (int) StatusCode;
    
            /// <summary>
            /// Returns Model.FilesResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.Created"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>A new <see cref="Exception"/> is thrown if the response cannot be deserialized.</remarks>
            /// <exception cref="JsonException"></exception>
            /// <returns></returns>
            public Mivaza.Net.Model.FilesResponse? Created()
            {
                // Here success is 201 Created, not 200. A 200 reply would return null like any
                // other status. The body is parsed only for 201, and a JSON null body still yields
                // null despite the "!".
                return !IsCreated ? null : System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.FilesResponse>(RawContent, _jsonSerializerOptions)!;
            }
    
            /// <summary>
            /// Returns Model.FilesResponse if the <see cref="StatusCode"/> is <seealso cref="HttpStatusCode.Created"/>.
            /// Otherwise, it returns null.
            /// </summary>
            /// <remarks>Any <see cref="JsonException"/> is suppressed.</remarks>
            /// <param name="result"></param>
            /// <returns>true when the deserialization succeeds</returns>
            public bool TryCreated(out Mivaza.Net.Model.FilesResponse? result)
            {
                // Cleared first so that a failed parse leaves null.
                result = null;
                // Every exception type is caught and logged here.
                try
                {
                    // Null without throwing for any status other than 201.
                    result = Created();
                }
                catch (Exception e)
                {
                    // Created is passed, not OK, to match the only status that Created() parses.
                    OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
                }
                // False for any status other than 201, for a bad body, or for a JSON null body.
                // Check IsCreated to tell these apart.
                return result != null;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Forbidden.
            /// </summary>
            public bool IsForbidden => 403 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is Locked.
            /// </summary>
            public bool IsLocked => 423 == (int) StatusCode;
    
            /// <summary>
            /// Called from TryCreated's catch with Created as the status.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoCheckCollaboratorApiResponse" />
        public class RepoCheckCollaboratorApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCheckCollaboratorApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoCheckCollaboratorApiResponse> Logger { get; }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="RepoCheckCollaboratorApiResponse" />
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public RepoCheckCollaboratorApiResponse(ILogger<RepoCheckCollaboratorApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Get-only, so this is the one place the logger is assigned.
                Logger = logger;
            }
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NoContent.
            /// </summary>
            public bool IsNoContent => 204 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is NotFound.
            /// </summary>
            public bool IsNotFound => 404 == (int) StatusCode;
    
            /// <summary>
            /// Returns true if an instance of HttpStatus is UnprocessableContent.
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int) StatusCode;
    
            /// <summary>
            /// Error-level log with the exception attached and the status in {code}.
            /// </summary>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode) =>
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    
        /// <inheritdoc cref="IRepoCheckTeamApiResponse" />
        public partial class RepoCheckTeamApiResponse : Mivaza.Net.Client.ApiResponse, IRepoCheckTeamApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public ILogger<RepoCheckTeamApiResponse> Logger { get; }
        }
    }
}
