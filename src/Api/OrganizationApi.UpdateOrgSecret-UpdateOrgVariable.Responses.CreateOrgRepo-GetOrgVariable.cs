/*
 * Sends the organization-level PUT requests that update an Actions secret and an Actions variable,
 * and defines the typed response wrappers for several organization endpoints. Each update method
 * validates its arguments, builds the URI from the HttpClient base address and the escaped route
 * values, and attaches the optional JSON or stream body. It then asks the token providers for each
 * credential and places it in a header or in the query string, sends the request, and wraps the
 * result in a response object. The response is passed to a logging hook and then to the matching
 * event, and every token used is put into rate limiting when the server answers 429. A failure is
 * logged, raised as an error event and rethrown. The response classes expose one flag per expected
 * status code, and some of them also turn the raw JSON body into a model.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net;
using System.Net.Mime;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

public sealed partial class OrganizationApi : IOrganizationApi
{
    /// <summary>
    /// Update a secret using the organization level
    /// </summary>
    /// <exception cref="AggregateException">A server-side exception was encountered. There are a number of such exceptions, so catching aggregate exceptions are recommended for production.</exception>
    /// <param name="org">name of the organization</param>
    /// <param name="secretname">name of the secret</param>
    /// <param name="body"> (optional)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>A Task containing <see cref="IUpdateOrgSecretApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IUpdateOrgSecretApiResponse> UpdateOrgSecretAsync(string org, string secretname, Mivaza.Net.Client.Option<CreateOrUpdateSecretOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared outside the try block so the catch block can still report whatever path had
        // been built before a failure, including a failure thrown by validation.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation runs before any request object or token is created, so a null argument
            // throws ArgumentNullException without contacting a token provider or the server.
            ValidateUpdateOrgSecret(org, secretname, body);
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                // Only the host, port and scheme are copied from the base address; the base path
                // is joined by hand on the next line, and query tokens are added afterwards.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/secrets/{secretname}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/secrets/{secretname}";
                // The UriBuilder.Path setter percent-escapes the braces, so the placeholder is
                // stored as %7Borg%7D and must be searched for in that form. The value is escaped
                // with EscapeDataString so that a slash or space inside it cannot split or break
                // the path; org team1 yields /orgs/team1/actions/secrets/%7Bsecretname%7D.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", System.Uri.EscapeDataString(secretname.ToString()));
                // An empty name/value collection that every query-string token below writes into,
                // so all of those tokens end up together in one query.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // An unset Option leaves the request with no content at all. A value that happens
                // to be a Stream is sent as raw bytes. Any other value is serialized to JSON with
                // the shared serializer options.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) == null ? new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions)) : new System.Net.Http.StreamContent(body.Value as object as System.IO.Stream);

                // Collects every token placed on this request, so that all of them can be put into
                // rate limiting together if the server replies 429.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Each credential is fetched in turn and awaited with the caller's cancellation
                // token; cancelling during any of these awaits aborts the call before the request
                // is sent.
                var apiKeyLocalVarX_MIVAZA_OTPTokens = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTPTokens);
                apiKeyLocalVarX_MIVAZA_OTPTokens.UseInHeader(httpRequestMessageLocalVar);

                // This token is written into a request header by its UseInHeader method.
                var apiKeyLocalVarAuthorizationTokens = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorizationTokens);
                apiKeyLocalVarAuthorizationTokens.UseInHeader(httpRequestMessageLocalVar);

                // The next header token; it follows the same fetch, record and apply pattern.
                var apiKeyLocalVarSudoTokens = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoTokens);
                apiKeyLocalVarSudoTokens.UseInHeader(httpRequestMessageLocalVar);

                // A query-string token writes into the shared collection instead of a header.
                var apiKeyLocalVaraccess_tokenTokens = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVaraccess_tokenTokens);
                apiKeyLocalVaraccess_tokenTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // The query is rebuilt from the whole collection after each query token, so the
                // builder always reflects every token added so far.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // This query token is fetched with the lowercase name, which is a separate
                // provider key from the Sudo header token above.
                var apiKeyLocalVarsudoTokens = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarsudoTokens);
                apiKeyLocalVarsudoTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The last query token; it is applied just before the final URI is taken.
                var apiKeyLocalVartokenTokens = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVartokenTokens);
                apiKeyLocalVartokenTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is assigned only after the last query token has been applied, because
                // taking the URI earlier would leave out later query parameters.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic-auth token is applied after the URI is fixed because it only writes a
                // header; like the others, it is recorded so rate limiting can cover it.
                var basicTokenLocalVarEmptyTokens = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVarEmptyTokens);
                basicTokenLocalVarEmptyTokens.UseInHeader(httpRequestMessageLocalVar, "");

                // The only media type this endpoint accepts for its body.
                string[] _contentTypes = new string[] {
                    "application/json"
                };

                // The content type is set only when there is content to carry it. It replaces the
                // text/plain default that StringContent would otherwise send, and it is also
                // applied to StreamContent.
                string? _contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
                if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(_contentType);

                // A PUT request, whose target is the single secret named in the path.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                // Recorded just before sending and given to the response object, which uses it to
                // measure how long the request took.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Both the response message and the request message are disposed when these using
                // blocks end, after the response wrapper has been built.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string while the response message is still
                    // open, so the wrapper can deserialize it later without the stream.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The path template, not the filled-in path, is stored on the response, so
                    // logs and event handlers see the route without organization or secret values.
                    Mivaza.Net.Api.OrganizationApi.UpdateOrgSecretApiResponse apiResponseLocalVar = new Mivaza.Net.Api.OrganizationApi.UpdateOrgSecretApiResponse(LoggerFactory.CreateLogger<Mivaza.Net.Api.OrganizationApi.UpdateOrgSecretApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The logging hook runs before the event is raised, so subscribers receive the
                    // same response object after it has been logged.
                    AfterUpdateOrgSecretDefaultImplementation(apiResponseLocalVar, org, secretname, body);

                    Events.ExecuteOnUpdateOrgSecret(apiResponseLocalVar);

                    // A 429 answer starts rate limiting on every token that was added to this
                    // request, and the response is still returned to the caller instead of
                    // throwing.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach (Mivaza.Net.Client.TokenBase tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Receives both the route template and the partly or fully built path, so the error
            // log can be tied to the request that failed.
            OnErrorUpdateOrgSecretDefaultImplementation(e, "/orgs/{org}/actions/secrets/{secretname}", uriBuilderLocalVar.Path, org, secretname, body);
            Events.ExecuteOnErrorUpdateOrgSecret(e);
            // A bare throw rethrows the original exception with its stack trace intact, after
            // logging and the error event have run.
            throw;
        }
    }

    /// <summary>
    /// Update a variable using the organization level 
    /// </summary>
    /// <remarks>
    /// Returns null if an error occurs.
    /// </remarks>
    /// <exception cref="AggregateException">A server-side exception was encountered. There are a number of such exceptions, so catching aggregate exceptions are recommended for production.</exception>
    /// <param name="org">name of the organization</param>
    /// <param name="variablename">name of the variable</param>
    /// <param name="body"> (optional)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>A Task containing <see cref="IUpdateOrgVariableApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IUpdateOrgVariableApiResponse?> UpdateOrgVariableOrDefaultAsync(string org, string variablename, Mivaza.Net.Client.Option<UpdateVariableOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // This variant turns any failure into a null result. A validation error, a transport
        // error, a cancellation or an exception from an event handler all yield null, and the
        // caller cannot tell which one occurred.
        try
        {
            return await UpdateOrgVariableAsync(org, variablename, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // By this point the inner method has already logged the exception and raised the error
            // event, so it is not lost silently.
            return null;
        }
    }

    /// <summary>
    /// Update a variable using the organization level 
    /// </summary>
    /// <exception cref="AggregateException">A server-side exception was encountered. There are a number of such exceptions, so catching aggregate exceptions are recommended for production.</exception>
    /// <param name="org">name of the organization</param>
    /// <param name="variablename">name of the variable</param>
    /// <param name="body"> (optional)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>A Task containing <see cref="IUpdateOrgVariableApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IUpdateOrgVariableApiResponse> UpdateOrgVariableAsync(string org, string variablename, Mivaza.Net.Client.Option<UpdateVariableOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Follows the same request pipeline as the secret update, differing only in the route, the
        // body type and the hooks and events it calls.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {
            // A null org or variablename, or a body set to null, fails here before any token is
            // requested.
            ValidateUpdateOrgVariable(org, variablename, body);
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/variables/{variablename}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));
                // Like the org placeholder, the variable name is matched in its brace-escaped form
                // and inserted escaped; a name such as a b becomes a%20b in the path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", System.Uri.EscapeDataString(variablename.ToString()));
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // When the body is set, the UpdateVariableOption is serialized to JSON with the
                // same serializer options the response later uses to read JSON.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) == null ? new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions)) : new System.Net.Http.StreamContent(body.Value as object as System.IO.Stream);

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                var apiKeyLocalVarX_MIVAZA_OTPTokens = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTPTokens);
                apiKeyLocalVarX_MIVAZA_OTPTokens.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyLocalVarAuthorizationTokens = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorizationTokens);
                apiKeyLocalVarAuthorizationTokens.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyLocalVarSudoTokens = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoTokens);
                apiKeyLocalVarSudoTokens.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyLocalVaraccess_tokenTokens = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVaraccess_tokenTokens);
                // Query tokens share one collection, so the token names must differ from each
                // other; the Query property is refreshed after each one.
                apiKeyLocalVaraccess_tokenTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyLocalVarsudoTokens = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarsudoTokens);
                apiKeyLocalVarsudoTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyLocalVartokenTokens = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVartokenTokens);
                apiKeyLocalVartokenTokens.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // From here on the URI is fixed; later steps touch only headers and the method.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var basicTokenLocalVarEmptyTokens = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVarEmptyTokens);
                basicTokenLocalVarEmptyTokens.UseInHeader(httpRequestMessageLocalVar, "");

                string[] _contentTypes = new string[] {
                    "application/json"
                };

                string? _contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
                // With no body, no Content-Type header is sent, because there is no content object
                // to hold it.
                if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(_contentType);

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // SendAsync honours the caller's cancellation token; a cancellation ends up in the
                // catch block below.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    Mivaza.Net.Api.OrganizationApi.UpdateOrgVariableApiResponse apiResponseLocalVar = new Mivaza.Net.Api.OrganizationApi.UpdateOrgVariableApiResponse(LoggerFactory.CreateLogger<Mivaza.Net.Api.OrganizationApi.UpdateOrgVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterUpdateOrgVariableDefaultImplementation(apiResponseLocalVar, org, variablename, body);

                    Events.ExecuteOnUpdateOrgVariable(apiResponseLocalVar);

                    // Rate limiting is triggered only by status 429; other error codes are
                    // returned unchanged for the caller to inspect through the response flags.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach (Mivaza.Net.Client.TokenBase tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // The variable identifiers and the body are passed to the error hook, although the
            // default implementation logs only the exception.
            OnErrorUpdateOrgVariableDefaultImplementation(e, "/orgs/{org}/actions/variables/{variablename}", uriBuilderLocalVar.Path, org, variablename, body);
            Events.ExecuteOnErrorUpdateOrgVariable(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateUpdateOrgVariable(string org, string variablename, Mivaza.Net.Client.Option<UpdateVariableOption?> body)
    {
        // A null organization name would otherwise fail later in the path substitution with a less
        // specific exception.
        if (org == null)
            throw new ArgumentNullException(nameof(org));

        if (variablename == null)
            throw new ArgumentNullException(nameof(variablename));

        // An unset Option passes, so a call with no body is allowed; a body that is explicitly set
        // but null is rejected, because it would otherwise be serialized as JSON null.
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    private void AfterUpdateOrgVariableDefaultImplementation(IUpdateOrgVariableApiResponse apiResponseLocalVar, string org, string variablename, Mivaza.Net.Client.Option<UpdateVariableOption?> body)
    {
        // The first value is the elapsed time in seconds, computed from the difference between the
        // response's DownloadedAt and RequestedAt; if the download finished 250 ms after the
        // request, it logs 0.25, left-aligned in a field of nine characters. The status code and
        // the path are logged after it.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error
    /// </summary>
    private void OnErrorUpdateOrgVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string variablename, Mivaza.Net.Client.Option<UpdateVariableOption?> body)
    {
        // The message is fixed text, and the exception itself carries the details to the logger.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Wraps the result of creating an organization repository. The base class receives the
    /// request, the response, the raw body, the path, the request time and the serializer options;
    /// this class adds the status flags and the typed read of a created repository.
    /// </summary>
    public class CreateOrgRepoApiResponse : Mivaza.Net.Client.ApiResponse, ICreateOrgRepoApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<CreateOrgRepoApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from CreateOrgRepoAsync
        /// </summary>
        public CreateOrgRepoApiResponse(Microsoft.Extensions.Logging.ILogger<CreateOrgRepoApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // A logger typed to this class, so deserialization errors are reported under this
            // response type's category.
            Logger = logger;
        }

        /// <summary>
        /// The flags compare the numeric status code, so each flag is true for exactly one code,
        /// and at most one of them is true for any response.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;

        /// <summary>
        /// Returns true when the response is 201 Created and its content could be deserialized.
        /// </summary>
        public bool TryCreated(out Repository? result)
        {
            // Set to null first so that the out value is defined even when Created throws.
            result = null;
            try
            {
                // Deserialization errors are caught and logged instead of being propagated, so a
                // malformed 201 body makes this method return false.
                result = Created();
            }
            catch (Exception exception)
            {
                // The logged code is always 201, because Created can throw only after it has
                // confirmed that the status is 201.
                OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.Created);
            }
            // False in three cases: the status is not 201, the body failed to deserialize, or the
            // body was the JSON literal null. For a 404, Created returns null without throwing, so
            // nothing is logged.
            return result != null;
        }

        public Repository? Created()
        {
            // Any other status returns null without reading the body, so an error body is never
            // parsed as a Repository.
            if (!IsCreated)
                return default;

            // Unlike TryCreated, this method lets a JsonException from malformed content reach the
            // caller.
            return JsonSerializer.Deserialize<Repository?>(RawContent, _jsonSerializerOptions);
        }
        /// <summary>
        /// The remaining flags only classify the status; no body model is read for them.
        /// </summary>
        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsForbidden => 403 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// Has the same created-repository handling as CreateOrgRepoApiResponse; the flags differ, with
    /// 422 offered here and 400 not offered.
    /// </summary>
    public class CreateOrgRepoDeprecatedApiResponse : Mivaza.Net.Client.ApiResponse, ICreateOrgRepoDeprecatedApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<CreateOrgRepoDeprecatedApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from CreateOrgRepoDeprecatedAsync
        /// </summary>
        public CreateOrgRepoDeprecatedApiResponse(Microsoft.Extensions.Logging.ILogger<CreateOrgRepoDeprecatedApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        public bool IsCreated => 201 == (int)StatusCode;

        /// <summary>
        /// Returns true when the response is 201 Created and its content could be deserialized.
        /// </summary>
        public bool TryCreated(out Repository? result)
        {
            // Cleared before the attempt, so a failed call never leaves an unassigned out value.
            result = null;
            try
            {
                result = Created();
            }
            catch (Exception exception)
            {
                OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.Created);
            }
            // A successful 201 whose body reads as JSON null still returns false, because only a
            // non-null result counts.
            return result != null;
        }

        /// <summary>
        /// Returns null for every status except 201, and parses the raw content only on a 201.
        /// </summary>
        public Repository? Created()
        {
            if (!IsCreated)
                return default;

            return JsonSerializer.Deserialize<Repository?>(RawContent, _jsonSerializerOptions);
        }
        public bool IsForbidden => 403 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// True only for status 422; other client errors have their own flags.
        /// </summary>
        public bool IsUnprocessableContent => 422 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// Exposes status flags only; no accessor reads the body, so callers must use the raw content
    /// for any payload.
    /// </summary>
    public class CreateOrgVariableApiResponse : Mivaza.Net.Client.ApiResponse, ICreateOrgVariableApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<CreateOrgVariableApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from CreateOrgVariableAsync
        /// </summary>
        public CreateOrgVariableApiResponse(Microsoft.Extensions.Logging.ILogger<CreateOrgVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Both 201 and 204 have flags, so a caller should check both when testing for success.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;

        public bool IsNoContent => 204 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// A runner delete reports success only through the 204 flag; no body model is read.
    /// </summary>
    public class DeleteOrgRunnerApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteOrgRunnerApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<DeleteOrgRunnerApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from DeleteOrgRunnerAsync
        /// </summary>
        public DeleteOrgRunnerApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteOrgRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// True only when the server answered 204 with no body.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// Like the runner delete, it exposes flags for 204, 400 and 404 only.
    /// </summary>
    public class DeleteOrgSecretApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteOrgSecretApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<DeleteOrgSecretApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from DeleteOrgSecretAsync
        /// </summary>
        public DeleteOrgSecretApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteOrgSecretApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        public bool IsNoContent => 204 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// The only one of these response classes that reads a 200 body, as an ActionVariable, while it
    /// also exposes flags for 201 and 204.
    /// </summary>
    public class DeleteOrgVariableApiResponse : Mivaza.Net.Client.ApiResponse, IDeleteOrgVariableApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<DeleteOrgVariableApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from DeleteOrgVariableAsync
        /// </summary>
        public DeleteOrgVariableApiResponse(Microsoft.Extensions.Logging.ILogger<DeleteOrgVariableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Reading the body through Ok or TryOk is possible only when this flag is true.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns true when the response is 200 OK and its content could be deserialized.
        /// </summary>
        public bool TryOk(out ActionVariable? result)
        {
            // The out value starts as null, so the caller sees null whenever the method returns
            // false.
            result = null;
            try
            {
                result = Ok();
            }
            catch (Exception exception)
            {
                // Ok throws only after the 200 check has passed, so the error is always logged
                // with the code 200.
                OnDeserializationErrorDefaultImplementation(exception, HttpStatusCode.OK);
            }
            // For a 204 response this returns false without logging, because Ok returns null for
            // any status other than 200.
            return result != null;
        }

        /// <summary>
        /// Returns null for any status other than 200.
        /// </summary>
        public ActionVariable? Ok()
        {
            if (!IsOk)
                return default;

            // The whole raw string that the request method read is parsed; malformed JSON throws
            // here and is caught only when the call goes through TryOk.
            return JsonSerializer.Deserialize<ActionVariable?>(RawContent, _jsonSerializerOptions);
        }
        /// <summary>
        /// The 201 and 204 flags carry no body accessor; for them, only the 200 body can be read as
        /// a model.
        /// </summary>
        public bool IsCreated => 201 == (int)StatusCode;

        public bool IsNoContent => 204 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// Wraps the response for reading a single runner; it classifies 200, 400 and 404 without
    /// reading a body model.
    /// </summary>
    public class GetOrgRunnerApiResponse : Mivaza.Net.Client.ApiResponse, IGetOrgRunnerApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<GetOrgRunnerApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from GetOrgRunnerAsync
        /// </summary>
        public GetOrgRunnerApiResponse(Microsoft.Extensions.Logging.ILogger<GetOrgRunnerApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// A 200 here offers no typed read, so the runner data stays in the raw content.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    /// <summary>
    /// Wraps the runner list response; like the single-runner class, it offers only status flags.
    /// </summary>
    public class GetOrgRunnersApiResponse : Mivaza.Net.Client.ApiResponse, IGetOrgRunnersApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<GetOrgRunnersApiResponse> Logger { get; }

        /// <summary>
        /// The ApiResponse return type response from GetOrgRunnersAsync
        /// </summary>
        public GetOrgRunnersApiResponse(Microsoft.Extensions.Logging.ILogger<GetOrgRunnersApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Marks a successful listing, but the list itself is available only as raw content.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        public bool IsBadRequest => 400 == (int)StatusCode;

        public bool IsNotFound => 404 == (int)StatusCode;

        #region Serialization
#nullable enable

        /// <summary>
        /// Logs an exception raised while deserializing the response
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }

#nullable restore
        #endregion Serialization
    }

    public partial class GetOrgVariableApiResponse : Mivaza.Net.Client.ApiResponse, IGetOrgVariableApiResponse
    {
        /// <summary>
        /// A logger wrapper which allows for the easy implementation of typed loggers
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<GetOrgVariableApiResponse> Logger { get; }
    }
}
