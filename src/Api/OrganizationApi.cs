/*
 * Wraps organization endpoints of a REST service. Each operation has five parts: a validator, a
 * request method that builds and sends the HTTP call, a success hook, an error hook, and an
 * OrDefault wrapper that returns null instead of throwing. The request methods resolve a path
 * template against HttpClient.BaseAddress and attach an optional JSON or stream body. They add
 * API-key tokens to headers and the query string and a basic token to a header, then POST. The
 * response body is read into a per-operation response object, which is logged and published
 * through Events; a 429 status puts every token used on that request into rate limiting. Failures
 * are logged, published through the matching error event and rethrown, so an OrDefault caller
 * still triggers the error event before getting null.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.Json;
using System.Web;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class OrganizationApi : IOrganizationApi, IApi
{
    /// <summary>
    /// Read once from the provider in the constructor. Every request body is serialized with it,
    /// and it is passed to each response object for parsing, so the two directions use the same
    /// settings.
    /// </summary>
    private JsonSerializerOptions _jsonSerializerOptions;

    /// <summary>
    /// The logger factory
    /// </summary>
    public ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// Logger 
    /// </summary>
    public ILogger<OrganizationApi> Logger { get; }

    /// <summary>
    /// The <see cref="HttpClient"/>.
    /// </summary>
    public HttpClient HttpClient { get; }

    /// <summary>
    /// Provides a collection of events for all the operations wrapped in this client.
    /// /// </summary>
    public OrganizationApiEvents Events { get; }

    /// <summary>
    /// A token provider encapsulating ApiKey tokens.
    /// /// </summary>
    public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

    /// <summary>
    /// A token provider encapsulating Basic tokens.
    /// /// </summary>
    public TokenProvider<BasicToken> BasicTokenProvider { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="OrganizationApi"/> the default <see cref="JsonSerializerOptionsProvider"/>.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="loggerFactory"></param> 
    /// <param name="httpClient">An instance of <see cref="HttpClient"/></param>
    /// <param name="jsonSerializerOptionsProvider">A <see cref="JsonSerializerOptions"/> provider used for all calls wrapped in this client.</param>
    /// <param name="organizationApiEvents">Events for <see cref="OrganizationApi" /></param>
    /// <param name="apiKeyProvider"> A token provider encapsulating ApiKey tokens.</param>
    /// <param name="basicTokenProvider"> A token provider encapsulating Basic tokens.</param>
    public OrganizationApi(ILogger<OrganizationApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, OrganizationApiEvents organizationApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
    {
        // Only the Options snapshot is kept, not the provider, so later changes to the provider's
        // Options property are not seen by this instance.
        _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
        LoggerFactory = loggerFactory;
        // The Logger property is built from the factory with this class as its category, so its
        // entries are grouped under OrganizationApi.
        Logger = loggerFactory.CreateLogger<OrganizationApi>();
        // The request methods read BaseAddress from this client on every call, so it must have a
        // base address set before any operation runs.
        HttpClient = httpClient;
        Events = organizationApiEvents;
        // Both token providers are asked for tokens on every request, and those tokens are what
        // receive BeginRateLimit when the server answers 429.
        ApiKeyProvider = apiKeyProvider;
        BasicTokenProvider = basicTokenProvider;
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="org"></param>
    /// <param name="body"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private void ValidateCreateOrgRepo(string org, Option<CreateRepoOption?> body)
    {
        // Only null is rejected; an empty organization name passes and produces an empty path
        // segment.
        if (org == null)
            throw new ArgumentNullException(nameof(org));

        // An Option that is not set is valid and means no request body. An Option that is set but
        // holds null is rejected, so a body is never serialized from null.
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="body"></param>
    private void AfterCreateOrgRepoDefaultImplementation(ICreateOrgRepoApiResponse apiResponseLocalVar, string org, Option<CreateRepoOption?> body)
    {
        // Logs the elapsed seconds between RequestedAt and DownloadedAt, the status code and the
        // path. For example, RequestedAt at 10.00 s and DownloadedAt at 10.35 s gives 0.35.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="body"></param>
    private void OnErrorCreateOrgRepoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<CreateRepoOption?> body)
    {
        // Only the exception is logged here; the path template and resolved path passed in are
        // available to this hook but not written out.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create a repository in an organization
    /// </summary>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgRepoApiResponse}"/></returns>
    public async Task<ICreateOrgRepoApiResponse?> CreateOrgRepoOrDefaultAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Any exception from CreateOrgRepoAsync ends here, including validation failures and
        // cancellation, so a null result cannot tell a bad argument from a network error.
        try
        {
            return await CreateOrgRepoAsync(org, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // By this point the inner method has already logged the failure and raised the error
            // event.
            return null;
        }
    }
    /// <summary>
    /// Create a repository in an organization
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when parameter is null.</exception>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgRepoApiResponse}"/></returns>
    public async Task<ICreateOrgRepoApiResponse?> CreateOrgRepoAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Created before the try block so the catch block can still report whatever path was built
        // before the failure.
        UriBuilder uriBuilderLocalVar = new();

        try
        {
            ValidateCreateOrgRepo(org, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new())
            {
                // Host, port and scheme are copied separately from the base address; its query and
                // fragment are not carried over.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // A base address with path "/" gives "/orgs/{org}/repos". A base path "/api/v1" is
                // prefixed, giving "/api/v1/orgs/{org}/repos".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/repos" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/repos";
                // The UriBuilder.Path setter percent-encodes the braces, so the placeholder has to
                // be found as "%7Borg%7D". EscapeDataString keeps the organization name as a
                // single segment; for example, "my team" becomes "my%20team" and a slash becomes
                // "%2F".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                // Parsing an empty string gives an empty, writable query collection. Query-string
                // tokens add their keys to it, and its ToString produces the URL-encoded query.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                if (body.IsSet)
                {
                    // A Stream body is sent as-is without serialization. Any other value is
                    // serialized to JSON with the shared options.
                    if ((object)body.Value is Stream stream)
                        httpRequestMessageLocalVar.Content = new StreamContent(stream);
                    else
                        httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                }

                // Collects every token attached to this request so that all of them can be
                // rate-limited together if the server answers 429.
                List<TokenBase> tokenBaseLocalVars = new();

                // The first three keys are placed as headers. The provider is asked by key name,
                // so it must hold a token for each key.
                var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                // "Sudo" is a header key here, while the lowercase "sudo" further down is a
                // separate query-string key.
                var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                // The last three API keys go into the query string and not into headers.
                var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // The query is rebuilt from the collection after each query token, so the
                // UriBuilder always matches every key added so far.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokensudo);
                apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokentoken);
                apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // Set only after all query tokens are in, because the Uri is a snapshot; query
                // keys added after this line would not reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is looked up with an empty key and added only as a header, so it
                // can come after the URI is fixed.
                var basicTokenToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken);
                basicTokenToken.UseInHeader(httpRequestMessageLocalVar, "");

                var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new String[] { "application/json" });
                // Without a body there is no content object and no Content-Type header is set.
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                // The accept header is added only if ClientUtils picks a value from the single
                // candidate.
                var acceptLocalVar = ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Taken just before sending, so the logged duration covers the round trip and the
                // body download but not the token lookups.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // The response is disposed when this block exits. Everything the caller needs has
                // to be captured before that, which is why the body is read into a string first.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object is given the path template, not the resolved path, along
                    // with the request time and the shared serializer options.
                    var apiResponseLocalVar = new CreateOrgRepoApiResponse(LoggerFactory.CreateLogger<CreateOrgRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/orgs/{org}/repos", requestedAtLocalVar, _jsonSerializerOptions);

                    // The logging hook runs before the event, so the log entry is written even if
                    // an event handler throws. A throw from a handler then goes to the catch block
                    // below.
                    AfterCreateOrgRepoDefaultImplementation(apiResponseLocalVar, org, body);

                    Events.ExecuteOnCreateOrgRepo(apiResponseLocalVar);

                    // Only status 429 triggers rate limiting. Other error statuses are returned as
                    // normal responses, not thrown.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // All six API-key tokens and the basic token are rate-limited together,
                        // because the response does not say which one hit the limit.
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }

                    // Any status, including 4xx and 5xx, is returned here; callers must inspect
                    // the response object.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            var exceptionLocalVar = e;
            // Passes both the template and the path as far as it was built; if validation failed,
            // that path is still empty.
            OnErrorCreateOrgRepoDefaultImplementation(exceptionLocalVar, "/orgs/{org}/repos", uriBuilderLocalVar.Path, org, body);
            Events.ExecuteOnErrorCreateOrgRepo(exceptionLocalVar);
            // The bare throw keeps the original stack trace, and the caller gets the original
            // exception type.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="org"></param>
    /// <param name="body"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private void ValidateCreateOrgRepoDeprecated(string org, Option<CreateRepoOption?> body)
    {
        // Same rules as the non-deprecated create: null organization is rejected, and an unset
        // body is allowed.
        if (org == null)
            throw new ArgumentNullException(nameof(org));

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="body"></param>
    private void AfterCreateOrgRepoDeprecatedDefaultImplementation(ICreateOrgRepoDeprecatedApiResponse apiResponseLocalVar, string org, Option<CreateRepoOption?> body)
    {
        // Same timing log as the other operations.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="body"></param>
    private void OnErrorCreateOrgRepoDeprecatedDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<CreateRepoOption?> body)
    {
        // Logs only the exception, as the other error hooks do.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create a repository in an organization (deprecated)
    /// </summary>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgRepoDeprecatedApiResponse}"/></returns>
    public async Task<ICreateOrgRepoDeprecatedApiResponse?> CreateOrgRepoDeprecatedOrDefaultAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Returns null on any failure, after the inner method has already logged it and raised the
        // error event.
        try
        {
            return await CreateOrgRepoDeprecatedAsync(org, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// Create a repository in an organization (deprecated)
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when parameter is null.</exception>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgRepoDeprecatedApiResponse}"/></returns>
    public async Task<ICreateOrgRepoDeprecatedApiResponse?> CreateOrgRepoDeprecatedAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try so the catch can report the partial path.
        UriBuilder uriBuilderLocalVar = new();

        try
        {
            ValidateCreateOrgRepoDeprecated(org, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Differs from the non-deprecated create only in the path segment: singular "org"
                // instead of "orgs", for example "/org/acme/repos".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/org/{org}/repos" : HttpClient.BaseAddress.AbsolutePath + "/org/{org}/repos";
                // Matches the brace placeholder in its percent-encoded form, as the setter stores
                // it.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                if (body.IsSet)
                {
                    // Same body handling: a stream is passed raw, anything else is serialized to
                    // JSON.
                    if ((object)body.Value is Stream stream)
                        httpRequestMessageLocalVar.Content = new StreamContent(stream);
                    else
                        httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                }

                // Tracks each token added below for the 429 handling.
                List<TokenBase> tokenBaseLocalVars = new();

                var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokensudo);
                apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokentoken);
                apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // Fixed after the three query tokens, so all of them are in the request URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var basicTokenToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken);
                basicTokenToken.UseInHeader(httpRequestMessageLocalVar, "");

                var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new String[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                var acceptLocalVar = ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // The deprecated endpoint is also called with POST.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response records the singular "/org/{org}/repos" template.
                    var apiResponseLocalVar = new CreateOrgRepoDeprecatedApiResponse(LoggerFactory.CreateLogger<CreateOrgRepoDeprecatedApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/org/{org}/repos", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterCreateOrgRepoDeprecatedDefaultImplementation(apiResponseLocalVar, org, body);

                    Events.ExecuteOnCreateOrgRepoDeprecated(apiResponseLocalVar);

                    // A 429 rate-limits all seven tokens used, as in the other operations.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            var exceptionLocalVar = e;
            // Reports the deprecated template along with the partially built path.
            OnErrorCreateOrgRepoDeprecatedDefaultImplementation(exceptionLocalVar, "/org/{org}/repos", uriBuilderLocalVar.Path, org, body);
            Events.ExecuteOnErrorCreateOrgRepoDeprecated(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="org"></param>
    /// <param name="variablename"></param>
    /// <param name="body"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private void ValidateCreateOrgVariable(string org, string variablename, Option<CreateVariableOption?> body)
    {
        // The organization and variable name are both required; each null is reported under its
        // own parameter name.
        if (org == null)
            throw new ArgumentNullException(nameof(org));

        if (variablename == null)
            throw new ArgumentNullException(nameof(variablename));

        // A set but null body is rejected; an unset body sends the POST without content.
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="variablename"></param>
    /// <param name="body"></param>
    private void AfterCreateOrgVariableDefaultImplementation(ICreateOrgVariableApiResponse apiResponseLocalVar, string org, string variablename, Option<CreateVariableOption?> body)
    {
        // Logs the duration, status and path for the variable call.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="variablename"></param>
    /// <param name="body"></param>
    private void OnErrorCreateOrgVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string variablename, Option<CreateVariableOption?> body)
    {
        // Only the exception is written; the variable name passed in is not logged.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Update an org-level variable
    /// </summary>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="variablename">name of the variable</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgVariableApiResponse}"/></returns>
    public async Task<ICreateOrgVariableApiResponse?> CreateOrgVariableOrDefaultAsync(string org, string variablename, Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Swallows every exception and returns null, including ArgumentNullException from
        // validation.
        try
        {
            return await CreateOrgVariableAsync(org, variablename, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// Update an org-level variable
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when parameter is null.</exception>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="variablename">name of the variable</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{ICreateOrgVariableApiResponse}"/></returns>
    public async Task<ICreateOrgVariableApiResponse?> CreateOrgVariableAsync(string org, string variablename, Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the error hook can see the path even after a failure.
        UriBuilder uriBuilderLocalVar = new();

        try
        {
            ValidateCreateOrgVariable(org, variablename, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Both placeholders are in the template before encoding. With base path "/", org
                // "acme" and variable "X" this becomes "/orgs/acme/actions/variables/X".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/variables/{variablename}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                // Replaced after the organization, and each placeholder has its own encoded
                // marker, so a name containing brace text cannot feed into the other replacement.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                if (body.IsSet)
                {
                    // A stream body is sent unchanged; otherwise the value is serialized to JSON
                    // with the shared options.
                    if ((object)body.Value is Stream stream)
                        httpRequestMessageLocalVar.Content = new StreamContent(stream);
                    else
                        httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                }

                // Collects the tokens so a 429 can rate-limit all of them.
                List<TokenBase> tokenBaseLocalVars = new();

                var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokensudo);
                apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokentoken);
                apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // The query is rebuilt after the third query token, so all three are in place
                // before RequestUri is read.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is header-only and is added after the URI is finalized.
                var basicTokenToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenToken);
                basicTokenToken.UseInHeader(httpRequestMessageLocalVar, "");

                // Content-Type is set only when a body was attached.
                var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new String[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                // Unlike the two repository calls, no Accept header is added before this POST.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Marks the start of the timed span used for the log line.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object keeps the two-placeholder template as its path.
                    var apiResponseLocalVar = new CreateOrgVariableApiResponse(LoggerFactory.CreateLogger<CreateOrgVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/orgs/{org}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterCreateOrgVariableDefaultImplementation(apiResponseLocalVar, org, variablename, body);

                    Events.ExecuteOnCreateOrgVariable(apiResponseLocalVar);

                    // A 429 puts every token gathered for this request into rate limiting.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            var exceptionLocalVar = e;
            // The error hook gets the template and the partial path; both names stay available to
            // the hook.
            OnErrorCreateOrgVariableDefaultImplementation(exceptionLocalVar, "/orgs/{org}/actions/variables/{variablename}", uriBuilderLocalVar.Path, org, variablename, body);
            Events.ExecuteOnErrorCreateOrgVariable(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="org"></param>
    /// <param name="runnerId"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private void ValidateDeleteOrgRunner(string org, string runnerId)
    {
        // The runner id is passed as a string, so only null is checked here; an empty or
        // non-numeric id is not rejected.
        if (org == null)
            throw new ArgumentNullException(nameof(org));

        if (runnerId == null)
            throw new ArgumentNullException(nameof(runnerId));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="runnerId"></param>
    private void AfterDeleteOrgRunnerDefaultImplementation(IDeleteOrgRunnerApiResponse apiResponseLocalVar, string org, string runnerId)
    {
        // Same duration, status and path log as the other operations.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="runnerId"></param>
    private void OnErrorDeleteOrgRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string runnerId)
    {
        // Logs the exception only; the organization and runner id are not included.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Delete an organization-level runner
    /// </summary>
    /// <exception cref="HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="org">name of organization</param>
    /// <param name="runnerId">id of the runner</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{IDeleteOrgRunnerApiResponse}"/></returns>
    public async Task<IDeleteOrgRunnerApiResponse?> DeleteOrgRunnerOrDefaultAsync(string org, string runnerId, CancellationToken cancellationToken = default)
    {
        // Any exception from DeleteOrgRunnerAsync, including cancellation, becomes a null result.
        try
        {
            return await DeleteOrgRunnerAsync(org, runnerId, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // A null here can also come from validation rejecting a null organization or runner
            // id.
            return null;
        }
    }
}
