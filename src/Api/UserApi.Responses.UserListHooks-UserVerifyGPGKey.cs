using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Net;
using Microsoft.Extensions.Primitives;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class UserApi : IUserApi
{
    public partial class UserListHooksApiResponse : Mivaza.Net.Client.ApiResponse, IUserListHooksApiResponse
    {
        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.Hook>? result)
        {
            // Clearing the out value first means every path that returns false hands back null,
            // including the catch path.
            result = null;
            // Only exceptions raised while Ok() runs are caught here. A non-200 reply never
            // throws, because Ok() returns null before it tries to decode anything.
            try
            {
                // Ok() is declared in another part of this partial class, so the status check and
                // the element type it decodes are set there and not in this file.
                result = Ok();
                // A successful decode can still give null, for example when the body is the JSON
                // literal null. That case returns false without logging anything.
                return result != null;
            }
            catch (Exception e)
            {
                // HttpStatusCode.OK is passed because the only decode this method attempts is the
                // 200 body. The status actually received is not what gets logged.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // Control reaches this line only from the catch block, after the error has been
            // logged.
            return false;
        }

        /// <summary>
        /// This logs the failure and swallows it, so a TryOk caller sees false and never the
        /// exception. Logger is declared in another part of this partial class.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // {code} is a structured logging placeholder that is filled from httpStatusCode.
            // Changing its name changes the property key that log sinks record.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from listing the user's public keys. It decodes the body only on 200
    /// and only exposes 200 and 404 as flags.
    /// </summary>
    public class UserListKeysApiResponse : Mivaza.Net.Client.ApiResponse, IUserListKeysApiResponse
    {
        /// <summary>
        /// The logger is typed to this class so that its entries carry this class as their
        /// category. It is only used to report decoding failures.
        /// </summary>
        public ILogger<UserListKeysApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserListKeysApiResponse"/> ILogger constructor
        /// </summary>
        public UserListKeysApiResponse(ILogger<UserListKeysApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is not checked for null here. A null logger would only fail later, when a
            // decoding error is logged.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.PublicKey>? Ok()
        {
            // Any status other than 200, including 404, returns null without reading RawContent,
            // so a non-200 body is never decoded.
            if (!IsOk)
                return null;
            // This decodes the entire raw body with the shared serializer options. An empty JSON
            // array gives an empty list, not null. Malformed JSON throws a JsonException, and Ok()
            // does not catch it.
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.PublicKey>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.PublicKey>? result)
        {
            // Set to null first so that a failed decode still leaves the out value defined when
            // the method returns false.
            result = null;
            // Exceptions from Ok() are caught only here. A direct call to Ok() lets them propagate
            // to the caller.
            try
            {
                // On a 404 reply, Ok() returns null without throwing, so the result is false and
                // nothing is logged.
                result = Ok();
                // A body that is the JSON literal null decodes to null, so it also gives false
                // without a log entry.
                return result != null;
            }
            catch (Exception e)
            {
                // The OK status is logged because this catch only ever handles a failed decode of
                // the 200 body.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This line is reached only after an exception has been logged.
            return false;
        }

        /// <summary>
        /// Decoding errors end here: they are logged at error level and not rethrown.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The {code} placeholder takes the status as a structured property. Renaming it
            // changes the key that log queries rely on.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from listing repositories owned by the user. Only a 200 reply carries a
    /// list to decode.
    /// </summary>
    public class UserListReposApiResponse : Mivaza.Net.Client.ApiResponse, IUserListReposApiResponse
    {
        /// <summary>
        /// This logger receives decoding failures under this class's category.
        /// </summary>
        public ILogger<UserListReposApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserListReposApiResponse"/> ILogger constructor
        /// </summary>
        public UserListReposApiResponse(ILogger<UserListReposApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored without a null check, so a null logger would only fail at the
            // first logged error.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.Repository>? Ok()
        {
            // For 404 or any other non-200 status this returns null, and the body is not read.
            if (!IsOk)
                return null;
            // The whole body is decoded as a JSON array of repositories. An empty array gives an
            // empty list, and invalid JSON throws to the caller of Ok().
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.Repository>? result)
        {
            // The out value starts as null, so it stays null on every false return.
            result = null;
            // Decoding exceptions are turned into a false return only within this block.
            try
            {
                // A non-200 reply makes Ok() return null without throwing, which gives false with
                // nothing logged.
                result = Ok();
                // A JSON null body also decodes to null and returns false.
                return result != null;
            }
            catch (Exception e)
            {
                // This reports the status that was being decoded, which here is always OK.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only after an exception from the decode has been logged.
            return false;
        }

        /// <summary>
        /// Decode failures are logged and not rethrown.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status is logged as the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from listing repositories the user has starred. A 403 reply is also
    /// exposed as a flag, in addition to 200 and 404.
    /// </summary>
    public class UserListStarredApiResponse : Mivaza.Net.Client.ApiResponse, IUserListStarredApiResponse
    {
        /// <summary>
        /// This logger is used only for decoding failures of the 200 body.
        /// </summary>
        public ILogger<UserListStarredApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserListStarredApiResponse"/> ILogger constructor
        /// </summary>
        public UserListStarredApiResponse(ILogger<UserListStarredApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // There is no null check on the logger. A null value surfaces only when an error is
            // logged.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => (int) StatusCode == 403;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.Repository>? Ok()
        {
            // Both 403 and 404 return null here, so the caller has to use the Is flags to tell
            // them apart from an empty result.
            if (!IsOk)
                return null;
            // The body is decoded as a repository list. An empty array gives an empty list, and
            // malformed JSON throws from Ok().
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.Repository>? result)
        {
            // Starting from null guarantees a defined out value whenever the method returns false.
            result = null;
            // This block turns decoding exceptions into a false return.
            try
            {
                // For 403 or 404, Ok() returns null without throwing, which gives false and no log
                // entry.
                result = Ok();
                // A JSON null body gives false without logging.
                return result != null;
            }
            catch (Exception e)
            {
                // The logged status is always OK, because only the 200 body is ever decoded.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only through the catch block, after logging.
            return false;
        }

        /// <summary>
        /// Failures end here. They are logged and then swallowed.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The code placeholder carries the status as structured log data.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from listing repositories the user watches. Only a 200 reply carries a
    /// list to decode.
    /// </summary>
    public class UserListSubscriptionsApiResponse : Mivaza.Net.Client.ApiResponse, IUserListSubscriptionsApiResponse
    {
        /// <summary>
        /// This logger records decoding failures of the 200 body.
        /// </summary>
        public ILogger<UserListSubscriptionsApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserListSubscriptionsApiResponse"/> ILogger constructor
        /// </summary>
        public UserListSubscriptionsApiResponse(ILogger<UserListSubscriptionsApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored as given, without a null check.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.Repository>? Ok()
        {
            // A 404 or any other non-200 status returns null, and the body is not read.
            if (!IsOk)
                return null;
            // The body is decoded as a repository list. An empty array gives an empty list, and
            // invalid JSON throws to the caller of Ok().
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.Repository>? result)
        {
            // The out value is null on every false return.
            result = null;
            // Exceptions from decoding are caught only within this block.
            try
            {
                // A non-200 reply returns null here without throwing.
                result = Ok();
                // A literal null body also ends as false and is not logged.
                return result != null;
            }
            catch (Exception e)
            {
                // OK is logged because that is the only body this method decodes.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only after a logged decoding error.
            return false;
        }

        /// <summary>
        /// Errors are logged and not rethrown, so TryOk callers see only false.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status becomes the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from listing the user's teams. Only 200 is exposed, so every other
    /// status has no flag and Ok() returns null for it.
    /// </summary>
    public class UserListTeamsApiResponse : Mivaza.Net.Client.ApiResponse, IUserListTeamsApiResponse
    {
        /// <summary>
        /// This logger is used only for decoding failures.
        /// </summary>
        public ILogger<UserListTeamsApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserListTeamsApiResponse"/> ILogger constructor
        /// </summary>
        public UserListTeamsApiResponse(ILogger<UserListTeamsApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is not null-checked at this point.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.Team>? Ok()
        {
            // Any status other than 200 returns null without reading the body.
            if (!IsOk)
                return null;
            // The body is decoded as a team list. An empty array gives an empty list, and
            // malformed JSON throws from Ok().
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.Team>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out System.Collections.Generic.List<Mivaza.Net.Model.Team>? result)
        {
            // The out value is null whenever the method returns false.
            result = null;
            // This block converts decoding exceptions into a false return.
            try
            {
                // A non-200 status gives null here without throwing.
                result = Ok();
                // A JSON null body returns false without a log entry.
                return result != null;
            }
            catch (Exception e)
            {
                // The status is logged as OK because only the 200 body is decoded.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only after an exception has been logged.
            return false;
        }

        /// <summary>
        /// Decoding failures are logged and swallowed.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status is logged as the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the user search reply. The 200 body is decoded as a single UserSearch200Response
    /// object, not as a list.
    /// </summary>
    public class UserSearchApiResponse : Mivaza.Net.Client.ApiResponse, IUserSearchApiResponse
    {
        /// <summary>
        /// This logger records failures to decode the search body.
        /// </summary>
        public ILogger<UserSearchApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserSearchApiResponse"/> ILogger constructor
        /// </summary>
        public UserSearchApiResponse(ILogger<UserSearchApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored without a null check.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public Mivaza.Net.Model.UserSearch200Response? Ok()
        {
            // Any non-200 status returns null, and the body is never read.
            if (!IsOk)
                return null;
            // The body must be a JSON object. An array or malformed JSON throws from Ok(), while a
            // JSON null gives null.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.UserSearch200Response>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out Mivaza.Net.Model.UserSearch200Response? result)
        {
            // The out value starts as null, so it stays null on every false return.
            result = null;
            // Exceptions from decoding are turned into false only within this block.
            try
            {
                // A non-200 reply gives null here and is not logged.
                result = Ok();
                // A decode that yields null also returns false.
                return result != null;
            }
            catch (Exception e)
            {
                // The logged status is OK, the only status that is decoded here.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only from the catch block.
            return false;
        }

        /// <summary>
        /// Failures are logged at error level and not rethrown.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The code placeholder holds the status as structured data.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from unblocking a user. None of the exposed statuses has a decoded
    /// body, so only the status flags are offered.
    /// </summary>
    public class UserUnblockUserApiResponse : Mivaza.Net.Client.ApiResponse, IUserUnblockUserApiResponse
    {
        /// <summary>
        /// This logger is typed to this class, so its entries carry this class as their category.
        /// </summary>
        public ILogger<UserUnblockUserApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserUnblockUserApiResponse"/> ILogger constructor
        /// </summary>
        public UserUnblockUserApiResponse(ILogger<UserUnblockUserApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored as given, without a null check.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// </summary>
        public bool IsNoContent => (int) StatusCode == 204;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns true if the response is 422 UnprocessableContent.
        /// </summary>
        public bool IsUnprocessableContent => (int) StatusCode == 422;

        /// <summary>
        /// This logs a decoding failure together with the status passed in, and does not rethrow.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status is logged as the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from updating the avatar. Only 204 is exposed, so any other status must
    /// be read from StatusCode.
    /// </summary>
    public class UserUpdateAvatarApiResponse : Mivaza.Net.Client.ApiResponse, IUserUpdateAvatarApiResponse
    {
        /// <summary>
        /// This logger is typed to this class.
        /// </summary>
        public ILogger<UserUpdateAvatarApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserUpdateAvatarApiResponse"/> ILogger constructor
        /// </summary>
        public UserUpdateAvatarApiResponse(ILogger<UserUpdateAvatarApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored without a null check.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 204 NoContent.
        /// </summary>
        public bool IsNoContent => (int) StatusCode == 204;

        /// <summary>
        /// This logs an exception with the given status and does not rethrow.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status is logged as the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from updating an OAuth2 application. The 200 body is decoded as a
    /// single OAuth2Application.
    /// </summary>
    public class UserUpdateOAuth2ApplicationApiResponse : Mivaza.Net.Client.ApiResponse, IUserUpdateOAuth2ApplicationApiResponse
    {
        /// <summary>
        /// This logger records failures to decode the application body.
        /// </summary>
        public ILogger<UserUpdateOAuth2ApplicationApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserUpdateOAuth2ApplicationApiResponse"/> ILogger constructor
        /// </summary>
        public UserUpdateOAuth2ApplicationApiResponse(ILogger<UserUpdateOAuth2ApplicationApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // There is no null check on the logger.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => (int) StatusCode == 200;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns the data if <see cref="IsOk"/> is true, otherwise returns null.
        /// </summary>
        public Mivaza.Net.Model.OAuth2Application? Ok()
        {
            // A 404 or any other non-200 status returns null, and the body is not read.
            if (!IsOk)
                return null;
            // A JSON object body is required. Malformed JSON throws from Ok(), and a JSON null
            // gives null.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.OAuth2Application>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Ok"/> returned successfully.
        /// </summary>
        public bool TryOk([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out Mivaza.Net.Model.OAuth2Application? result)
        {
            // The out value is null on every false return.
            result = null;
            // Only this block turns decoding exceptions into false.
            try
            {
                // A non-200 reply gives null without throwing.
                result = Ok();
                // A null decode result returns false and is not logged.
                return result != null;
            }
            catch (Exception e)
            {
                // OK is logged because only the 200 body is ever decoded.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            // This is reached only after a logged exception.
            return false;
        }

        /// <summary>
        /// Decoding errors are logged and swallowed.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status becomes the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
public sealed partial class UserApi
{
    /// <summary>
    /// This wraps the reply from verifying a GPG key. Success is signalled by 201, not 200, so the
    /// accessors are Created and TryCreated instead of Ok.
    /// </summary>
    public class UserVerifyGPGKeyApiResponse : Mivaza.Net.Client.ApiResponse, IUserVerifyGPGKeyApiResponse
    {
        /// <summary>
        /// This logger records failures to decode the 201 body.
        /// </summary>
        public ILogger<UserVerifyGPGKeyApiResponse> Logger { get; }

        /// <summary>
        /// The <see cref="UserVerifyGPGKeyApiResponse"/> ILogger constructor
        /// </summary>
        public UserVerifyGPGKeyApiResponse(ILogger<UserVerifyGPGKeyApiResponse> logger,  System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is stored without a null check.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 201 Created.
        /// </summary>
        public bool IsCreated => (int) StatusCode == 201;

        /// <summary>
        /// Returns true if the response is 404 NotFound.
        /// </summary>
        public bool IsNotFound => (int) StatusCode == 404;

        /// <summary>
        /// Returns true if the response is 422 UnprocessableContent.
        /// </summary>
        public bool IsUnprocessableContent => (int) StatusCode == 422;

        /// <summary>
        /// Returns the data if <see cref="IsCreated"/> is true, otherwise returns null.
        /// </summary>
        public Mivaza.Net.Model.GPGKey? Created()
        {
            // Only 201 is decoded. Both 404 and 422 return null, and their bodies are not read.
            if (!IsCreated)
                return null;
            // The body is decoded as a single GPGKey object. Malformed JSON throws from Created().
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.GPGKey>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Returns true if <see cref="Created"/> returned successfully.
        /// </summary>
        public bool TryCreated([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out Mivaza.Net.Model.GPGKey? result)
        {
            // The out value is null whenever the method returns false.
            result = null;
            // This block catches exceptions thrown by Created().
            try
            {
                // A 404 or 422 reply returns null here without throwing.
                result = Created();
                // A JSON null body also gives false without logging.
                return result != null;
            }
            catch (Exception e)
            {
                // Created is logged, not OK, because the body being decoded is the 201 body. The
                // log should name the status that was actually being decoded.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.Created);
            }
            // This is reached only after a decoding error has been logged.
            return false;
        }

        /// <summary>
        /// The failure is logged and not rethrown.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // The status is logged as the structured property named code.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
