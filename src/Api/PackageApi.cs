/*
 * Issues the package endpoints of a REST service over an injected HttpClient: delete a version,
 * fetch one version, fetch the latest version, link a package to a repository and unlink it, list
 * a version's files, list versions, and list an owner's packages. Each public ...Async method
 * validates its arguments and builds the URI from HttpClient.BaseAddress plus a path template. It
 * then attaches seven credentials from the two token providers and sends the request. The reply is
 * wrapped in a nested response class, logged, and passed to the matching event in
 * PackageApiEvents; on HTTP 429 every credential used is put into rate limiting. Each
 * ...OrDefaultAsync twin calls its ...Async method and turns any exception into null, and the
 * class keeps no state between calls apart from the services set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.IO;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <inheritdoc cref="IPackageApi" />
public sealed class PackageApi : IPackageApi
{
    /// <summary>
    /// Handed unchanged to every response object built by the request methods. The Ok() accessors
    /// on those responses therefore deserialize with whatever settings these options carry.
    /// </summary>
    private JsonSerializerOptions _jsonSerializerOptions;

    /// <summary>
    /// The logger factory
    /// </summary>
    public ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// The logger
    /// </summary>
    public ILogger<PackageApi> Logger { get; }

    /// <summary>
    /// The http client
    /// </summary>
    public HttpClient HttpClient { get; }

    /// <summary>
    /// The event factory
    /// </summary>
    public PackageApiEvents Events { get; }

    /// <summary>
    /// A token provider
    /// </summary>
    public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

    /// <summary>
    /// A token provider
    /// </summary>
    public TokenProvider<BasicToken> BasicTokenProvider { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PackageApi"/> class.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="loggerFactory"></param> 
    /// <param name="httpClient">The <see cref="HttpClient"/>.</param>
    /// <param name="jsonSerializerOptionsProvider"></param>
    /// <param name="packageApiEvents">Events</param>
    /// <param name="apiKeyProvider">A token provider.</param> 
    /// <param name="basicTokenProvider">A token provider.</param> 
    public PackageApi(ILogger<PackageApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, PackageApiEvents packageApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
    {
        // Only the Options reference is stored, not the provider. If the provider later exposes a
        // different options object, this instance keeps using the one it received here.
        _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
        LoggerFactory = loggerFactory;
        // The logger is made from the injected factory, so its category is the PackageApi type.
        // The same factory is used again for every response object, so each one gets a logger of
        // its own type.
        Logger = LoggerFactory.CreateLogger<PackageApi>();
		// The request methods need a non-null BaseAddress on this client. They read its host,
		// port, scheme and path through the null-forgiving operator. When it is null, a
		// NullReferenceException is raised inside their try blocks and goes through the error
		// path.
		HttpClient = httpClient;
		Events = packageApiEvents;
		// Neither provider is cached here; both are queried on every request. ApiKeyProvider is
		// asked for six keys and BasicTokenProvider for one, and all seven tokens are kept for the
		// length of the call so they can be rate limited together.
		ApiKeyProvider = apiKeyProvider;
		BasicTokenProvider = basicTokenProvider;
    }

    /// <summary>
    /// Throws ArgumentNullException naming the first null among the four path values, checked in
    /// parameter order. Empty strings pass and end up as empty path segments, so owner "" yields a
    /// path starting /packages//. The caller invokes this inside its try block, so a null argument
    /// is logged and raised as an error event before it propagates.
    /// </summary>
    private void ValidateDeletePackage(string owner, string type, string name, string version)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));

        if (version == null)
            throw new ArgumentNullException(nameof(version));
    }

    /// <summary>
    /// Runs after every completed exchange, whatever the status code. The elapsed time is
    /// DownloadedAt minus RequestedAt in seconds; a request sent at t and finished 250 ms later
    /// gives 0.25. That figure is passed with the status code and the response path to an
    /// information log entry.
    /// </summary>
    private void AfterDeletePackageDefaultImplementation(IDeletePackageApiResponse apiResponseLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Receives the exception, the path template and the path built so far from the catch block of
    /// DeletePackageAsync. Only the exception and a fixed message reach the error log.
    /// </summary>
    private void OnErrorDeletePackageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IDeletePackageApiResponse?> DeletePackageOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
	{
		// Every exception from DeletePackageAsync becomes a null result here, including
		// ArgumentNullException from validation, transport errors and OperationCanceledException
		// from the token. Error logging and the error event have already run inside
		// DeletePackageAsync by then. A 404 or 500 is not an exception, so it still returns a
		// response object rather than null.
		try
		{
			return await DeletePackageAsync(owner, type, name, version, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="version">package version</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IDeletePackageApiResponse</returns>
    public async Task<IDeletePackageApiResponse> DeletePackageAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
    {
        // Created before the try so that the catch block can still read its Path. If the failure
        // comes before the path is assigned, for example from validation, the builder's default
        // path of a single slash is what gets reported.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Validation runs first, before any provider is queried or any header is touched. A
            // null argument therefore costs no token lookups.
            ValidateDeletePackage(owner, type, name, version);

            // The request message lives until this block ends. That is after the response object
            // that references it has been built and returned.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            // Only host, port, scheme and path are taken from BaseAddress; a query string or
            // fragment on the base address does not carry over into the request URI.
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/{version}" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/{version}";
            // Each value goes through Uri.EscapeDataString before it replaces its placeholder, so
            // reserved characters are percent-encoded. For example, "a/b" is inserted as a%2Fb and
            // "x y" as x%20y.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));
            // Version is the last of the four placeholders in this template. After this line the
            // path holds no %7B...%7D marker unless a substituted value produced one.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bversion%7D", System.Uri.EscapeDataString(version.ToString()));

            // ParseQueryString(string.Empty) yields an empty collection whose ToString emits
            // URL-encoded name=value pairs joined by '&'. The query-string tokens below all write
            // into this one collection, so each adds to what the earlier ones left.
            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            // Gathers every token attached to this request, header, query and basic alike, so they
            // can all be handled together if the server answers with status 429.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            // Header tokens are fetched and applied in a fixed order: X-MIVAZA-OTP, Authorization,
            // then Sudo. Each GetAsync is awaited with the caller's cancellation token, so
            // cancelling while a provider waits ends the call through the catch block.
            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            // "Sudo" and "sudo" are separate provider keys. The first is applied with UseInHeader
            // and the second, a few lines below, with UseInQuery.
            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            // Query tokens receive the request, the URI builder and the shared collection. After
            // each one the builder's Query is rebuilt from the whole collection, so entries added
            // earlier are kept.
            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // Second of the three query-string tokens; it follows access_token and precedes token,
            // and that order decides the order of the pairs in the final query string.
            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // The URI is fixed only after all three query tokens have been applied. Anything put
            // into the collection or the builder after this line would not reach the request.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            // The basic token is requested after RequestUri is set and applied with UseInHeader.
            // It still joins the list, so a 429 also rate limits it along with the six API-key
            // tokens.
            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            // DELETE is sent with no content and no Accept header; only the GET operations in this
            // class add one.
            httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

            // Taken just before sending. The response object keeps it as RequestedAt, so the
            // logged duration covers the send and the body read but not the token lookups.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

                // SendAsync throws for transport failures and cancellation but not for error
                // status codes. A 404, 429 or 500 comes back as an ordinary response and goes
                // through the wrapping below.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read into a string while the response is still open. The
                    // returned object can then be inspected after the using block has disposed the
                    // HTTP response. This read is not given the cancellation token.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object receives its own logger, both messages, the raw body,
                    // the path template rather than the concrete path, the send time and the
                    // shared serializer options.
                    DeletePackageApiResponse apiResponseLocalVar = new DeletePackageApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<DeletePackageApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/{version}", requestedAtLocalVar, _jsonSerializerOptions);
                    // After a response the steps run in a fixed order: information log, then the
                    // OnDeletePackage event, then rate-limit handling. An exception thrown by an
                    // event handler skips the rate-limit step and lands in the catch block, which
                    // also raises the error event.
                    AfterDeletePackageDefaultImplementation(apiResponseLocalVar, owner, type, name, version);

                    Events.ExecuteOnDeletePackage(apiResponseLocalVar);

                    // A 429 is returned to the caller like any other status, not thrown; the extra
                    // effect is limited to the tokens.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            // Applied to all seven collected tokens, whichever way each was
                            // attached to the request.
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Leaving the using blocks here disposes the response message and then the
                    // request message; the returned object holds references to both.
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Validation errors, a null BaseAddress, provider failures, transport errors,
            // cancellation and handler exceptions all arrive here. Each is logged, raised as an
            // error event and rethrown with a bare throw, which keeps the original stack trace.
            OnErrorDeletePackageDefaultImplementation(e, "/packages/{owner}/{type}/{name}/{version}", uriBuilderLocalVar.Path, owner, type, name, version);
            Events.ExecuteOnErrorDeletePackage(e);
            throw;
        }
    }

    /// <summary>
    /// Three values only, because this endpoint has no version segment; empty strings pass just as
    /// in the other validators.
    /// </summary>
    private void ValidateGetLatestPackageVersion(string owner, string type, string name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// Same timing entry as the other after-hooks: elapsed seconds from RequestedAt to
    /// DownloadedAt, with status code and path.
    /// </summary>
    private void AfterGetLatestPackageVersionDefaultImplementation(IGetLatestPackageVersionApiResponse apiResponseLocalVar, string owner, string type, string name)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Called from the catch block of GetLatestPackageVersionAsync; only the exception and a fixed
    /// message reach the log.
    /// </summary>
    private void OnErrorGetLatestPackageVersionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IGetLatestPackageVersionApiResponse?> GetLatestPackageVersionOrDefaultAsync(string owner, string type, string name, CancellationToken cancellationToken = default)
	{
		// Swallows every exception, cancellation included, and returns null. Callers cannot tell a
		// failed request from a cancelled one through this method.
		try
		{
			return await GetLatestPackageVersionAsync(owner, type, name, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetLatestPackageVersionApiResponse</returns>
    public async Task<IGetLatestPackageVersionApiResponse> GetLatestPackageVersionAsync(string owner, string type, string name, CancellationToken cancellationToken = default)
    {
        // Kept outside the try so the catch block can report how far path construction got.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // A null owner, type or name stops the call here, before any token is requested.
            ValidateGetLatestPackageVersion(owner, type, name);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The literal -/latest segment follows the name. With a root base address, owner
            // team1, type generic and name widget, the final path is
            // /packages/team1/generic/widget/-/latest.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/-/latest" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/-/latest";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));

            // No query options exist for this operation, so the collection starts empty and
            // receives only the query-string tokens.
            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            // Same seven-token sequence as every other operation: three header API keys, three
            // query API keys and one basic token, each recorded for rate limiting.
            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            // The builder's Query is reassigned after each query token so the URI built at
            // RequestUri reflects all of them.
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // Query and path are complete at this point; the basic token and the Accept header
            // below touch only headers.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            // Only application/json is offered for this reading operation.
            string[] acceptLocalVars = new string[] { 
                    "application/json"
                };

            // SelectHeaderAccept may return null. In that case no Accept header is added and the
            // request still goes out.
            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            // A GET with no content; the package data comes back as JSON in the body.
            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Non-success codes such as 404 return normally here and are surfaced through
                // IsNotFound on the response object.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The JSON body is not parsed at this point; deserialization happens only when
                    // the caller asks for Ok() or TryOk().
                    GetLatestPackageVersionApiResponse apiResponseLocalVar = new GetLatestPackageVersionApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<GetLatestPackageVersionApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/-/latest", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterGetLatestPackageVersionDefaultImplementation(apiResponseLocalVar, owner, type, name);

                    // The event sees the wrapped response before the rate-limit handling below
                    // runs.
                    Events.ExecuteOnGetLatestPackageVersion(apiResponseLocalVar);

                    // Rate-limited responses are still returned, with the tokens marked first.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Reports the template and the path reached so far, then re-raises through the error
            // event and the rethrow.
            OnErrorGetLatestPackageVersionDefaultImplementation(e, "/packages/{owner}/{type}/{name}/-/latest", uriBuilderLocalVar.Path, owner, type, name);
            Events.ExecuteOnErrorGetLatestPackageVersion(e);
            throw;
        }
    }

    /// <summary>
    /// Same four required values as the delete operation, since both address the same resource.
    /// </summary>
    private void ValidateGetPackage(string owner, string type, string name, string version)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));

        if (version == null)
            throw new ArgumentNullException(nameof(version));
    }

    /// <summary>
    /// Default timing entry for the single-package fetch.
    /// </summary>
    private void AfterGetPackageDefaultImplementation(IGetPackageApiResponse apiResponseLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for GetPackageAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorGetPackageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IGetPackageApiResponse?> GetPackageOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
	{
		// Null here means the call threw; a 404 still produces a response object whose IsNotFound
		// is true.
		try
		{
			return await GetPackageAsync(owner, type, name, version, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="version">package version</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetPackageApiResponse</returns>
    public async Task<IGetPackageApiResponse> GetPackageAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
    {
        // Builder for the same URI shape that DeletePackageAsync uses.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateGetPackage(owner, type, name, version);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // Same template as DeletePackageAsync; only the HTTP method and the Accept header tell
            // the two requests apart.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/{version}" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/{version}";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));
            // The escaped version replaces its placeholder, so a version such as 1.0.0+build is
            // inserted as 1.0.0%2Bbuild.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bversion%7D", System.Uri.EscapeDataString(version.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            // Token lookups happen in the same order here as in every other operation, so
            // providers see the same sequence of keys per call.
            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // RequestUri is assigned once all query tokens are in place.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            string[] acceptLocalVars = new string[] { 
                    "application/json"
                };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            // GET is chosen after the Accept header is added; the order of these two steps has no
            // effect on the request.
            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built from the template /packages/{owner}/{type}/{name}/{version}, not from
                    // the expanded path.
                    GetPackageApiResponse apiResponseLocalVar = new GetPackageApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<GetPackageApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/{version}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterGetPackageDefaultImplementation(apiResponseLocalVar, owner, type, name, version);

                    Events.ExecuteOnGetPackage(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // A failure here follows the same path as in the other operations: log, error event,
            // rethrow.
            OnErrorGetPackageDefaultImplementation(e, "/packages/{owner}/{type}/{name}/{version}", uriBuilderLocalVar.Path, owner, type, name, version);
            Events.ExecuteOnErrorGetPackage(e);
            throw;
        }
    }

    /// <summary>
    /// Requires all four values; repoName becomes the last path segment after -/link/.
    /// </summary>
    private void ValidateLinkPackage(string owner, string type, string name, string repoName)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));

        if (repoName == null)
            throw new ArgumentNullException(nameof(repoName));
    }

    /// <summary>
    /// Default timing entry for the link operation.
    /// </summary>
    private void AfterLinkPackageDefaultImplementation(ILinkPackageApiResponse apiResponseLocalVar, string owner, string type, string name, string repoName)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for LinkPackageAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorLinkPackageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name, string repoName)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<ILinkPackageApiResponse?> LinkPackageOrDefaultAsync(string owner, string type, string name, string repoName, CancellationToken cancellationToken = default)
	{
		// Returns null on any exception; a 404 from the server still returns a response object.
		try
		{
			return await LinkPackageAsync(owner, type, name, repoName, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="repoName">name of the repository to link</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ILinkPackageApiResponse</returns>
    public async Task<ILinkPackageApiResponse> LinkPackageAsync(string owner, string type, string name, string repoName, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Null checks cover repoName as well as the three package values.
            ValidateLinkPackage(owner, type, name, repoName);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The placeholder is {repo_name} in snake case, and the replacement below searches for
            // that exact encoded form. With a root base, owner team1, type generic, name widget
            // and repoName tools, the path becomes /packages/team1/generic/widget/-/link/tools.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/-/link/{repo_name}" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/-/link/{repo_name}";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));
            // The repository name is escaped like the other values before it is substituted.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo_name%7D", System.Uri.EscapeDataString(repoName.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            // POST with no request content; the link target is carried entirely in the path.
            httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper exposes IsCreated and IsNotFound for this operation; it has no
                    // body accessor.
                    LinkPackageApiResponse apiResponseLocalVar = new LinkPackageApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<LinkPackageApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/-/link/{repo_name}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterLinkPackageDefaultImplementation(apiResponseLocalVar, owner, type, name, repoName);

                    Events.ExecuteOnLinkPackage(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The catch reports the link template together with whatever path had been built
            // before the failure.
            OnErrorLinkPackageDefaultImplementation(e, "/packages/{owner}/{type}/{name}/-/link/{repo_name}", uriBuilderLocalVar.Path, owner, type, name, repoName);
            Events.ExecuteOnErrorLinkPackage(e);
            throw;
        }
    }

    /// <summary>
    /// Requires all four values because the file list belongs to one specific version.
    /// </summary>
    private void ValidateListPackageFiles(string owner, string type, string name, string version)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));

        if (version == null)
            throw new ArgumentNullException(nameof(version));
    }

    /// <summary>
    /// Default timing entry for the file listing.
    /// </summary>
    private void AfterListPackageFilesDefaultImplementation(IListPackageFilesApiResponse apiResponseLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for ListPackageFilesAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorListPackageFilesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name, string version)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IListPackageFilesApiResponse?> ListPackageFilesOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
	{
		// Any exception becomes null; callers needing the cause should call ListPackageFilesAsync
		// directly.
		try
		{
			return await ListPackageFilesAsync(owner, type, name, version, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="version">package version</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageFilesApiResponse</returns>
    public async Task<IListPackageFilesApiResponse> ListPackageFilesAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateListPackageFiles(owner, type, name, version);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // Appends /files after the version: a root base, owner team1, type generic, name
            // widget and version 2.1 give /packages/team1/generic/widget/2.1/files.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/{version}/files" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/{version}/files";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bversion%7D", System.Uri.EscapeDataString(version.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            // This reading operation also asks for application/json only.
            string[] acceptLocalVars = new string[] { 
                    "application/json"
                };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body is deserialized later by Ok(), into a list of PackageFile entries.
                    ListPackageFilesApiResponse apiResponseLocalVar = new ListPackageFilesApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<ListPackageFilesApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/{version}/files", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterListPackageFilesDefaultImplementation(apiResponseLocalVar, owner, type, name, version);

                    Events.ExecuteOnListPackageFiles(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Errors are logged, raised through ExecuteOnErrorListPackageFiles and rethrown.
            OnErrorListPackageFilesDefaultImplementation(e, "/packages/{owner}/{type}/{name}/{version}/files", uriBuilderLocalVar.Path, owner, type, name, version);
            Events.ExecuteOnErrorListPackageFiles(e);
            throw;
        }
    }

    /// <summary>
    /// Only the three path values are checked. Page and limit are Option&lt;int&gt; values, so they
    /// can be unset but never null.
    /// </summary>
    private void ValidateListPackageVersions(string owner, string type, string name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// The paging options are passed in but not written to the log entry, which has the same form
    /// as in the other operations.
    /// </summary>
    private void AfterListPackageVersionsDefaultImplementation(IListPackageVersionsApiResponse apiResponseLocalVar, string owner, string type, string name, Option<int> page, Option<int> limit)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for ListPackageVersionsAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorListPackageVersionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IListPackageVersionsApiResponse?> ListPackageVersionsOrDefaultAsync(string owner, string type, string name, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
	{
		// Forwards the paging options unchanged and maps any exception to null.
		try
		{
			return await ListPackageVersionsAsync(owner, type, name, page, limit, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageVersionsApiResponse</returns>
    public async Task<IListPackageVersionsApiResponse> ListPackageVersionsAsync(string owner, string type, string name, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // Outside the try so the error hook can report how far the path was built.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateListPackageVersions(owner, type, name);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The version listing sits directly under the package name, with no trailing segment.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            // Only options that were set become query entries. With page set to 2 and limit unset,
            // the query starts as page=2. With both unset, it stays empty until the tokens add
            // theirs.
            if (page.IsSet)
                parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

            if (limit.IsSet)
                parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

            // The paging entries are written to the builder once here. Each token step below
            // rewrites Query from the same collection, so these entries stay in place.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            // Query tokens are appended after page and limit, so their pairs follow the paging
            // pairs in the final query string.
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            string[] acceptLocalVars = new string[] { 
                    "application/json"
                };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The path template recorded on the response leaves out page and limit; only
                    // the request URI carries them.
                    ListPackageVersionsApiResponse apiResponseLocalVar = new ListPackageVersionsApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<ListPackageVersionsApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterListPackageVersionsDefaultImplementation(apiResponseLocalVar, owner, type, name, page, limit);

                    Events.ExecuteOnListPackageVersions(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            // All seven tokens are marked, whichever page was being fetched.
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Page and limit are passed to the error hook together with the template and the
            // partial path.
            OnErrorListPackageVersionsDefaultImplementation(e, "/packages/{owner}/{type}/{name}", uriBuilderLocalVar.Path, owner, type, name, page, limit);
            Events.ExecuteOnErrorListPackageVersions(e);
            throw;
        }
    }

    /// <summary>
    /// Owner must be non-null. Type and q may be left unset; if set, they must hold a non-null
    /// value. Option&lt;string?&gt; with Value null and IsSet true throws ArgumentNullException,
    /// while an unset option passes.
    /// </summary>
    private void ValidateListPackages(string owner, Option<string?> type, Option<string?> q)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type));

        if (q.IsSet && q.Value == null)
            throw new ArgumentNullException(nameof(q));
    }

    /// <summary>
    /// Same timing entry as the other operations; the filter and paging arguments are not part of
    /// it.
    /// </summary>
    private void AfterListPackagesDefaultImplementation(IListPackagesApiResponse apiResponseLocalVar, string owner, Option<int> page, Option<int> limit, Option<string?> type, Option<string?> q)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for ListPackagesAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorListPackagesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, Option<int> page, Option<int> limit, Option<string?> type, Option<string?> q)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IListPackagesApiResponse?> ListPackagesOrDefaultAsync(string owner, Option<int> page = default, Option<int> limit = default, Option<string?> type = default, Option<string?> q = default, CancellationToken cancellationToken = default)
	{
		// Forwards all four options unchanged and returns null on any exception.
		try
		{
			return await ListPackagesAsync(owner, page, limit, type, q, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="type">package type filter (optional)</param>
    /// <param name="q">name filter (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackagesApiResponse</returns>
    public async Task<IListPackagesApiResponse> ListPackagesAsync(string owner, Option<int> page = default, Option<int> limit = default, Option<string?> type = default, Option<string?> q = default, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Checks owner and the set-ness of the two string filters before any URI work.
            ValidateListPackages(owner, type, q);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // Only the owner segment is used here; type filtering goes through the query string,
            // not the path.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            // Each option set by the caller becomes one query pair. Page 1, limit 20 and q "lib"
            // give page=1&limit=20&q=lib, in that order, because the entries are added page,
            // limit, type, q.
            if (page.IsSet)
                parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

            if (limit.IsSet)
                parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

            // Set-but-null has already been rejected by validation, so a set type always carries a
            // non-null value at this point.
            if (type.IsSet)
                parseQueryStringLocalVar["type"] = ClientUtils.ParameterToString(type.Value, "o");

            if (q.IsSet)
                parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");

            // Filters and paging are written before the tokens, which then append their own pairs
            // to the same collection.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            string[] acceptLocalVars = new string[] { 
                    "application/json"
                };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Deserialized later by Ok() as a list of Package records, the same shape as
                    // the version listing.
                    ListPackagesApiResponse apiResponseLocalVar = new ListPackagesApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<ListPackagesApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterListPackagesDefaultImplementation(apiResponseLocalVar, owner, page, limit, type, q);

                    Events.ExecuteOnListPackages(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // All four options are handed to the error hook along with the template and the
            // partial path.
            OnErrorListPackagesDefaultImplementation(e, "/packages/{owner}", uriBuilderLocalVar.Path, owner, page, limit, type, q);
            Events.ExecuteOnErrorListPackages(e);
            throw;
        }
    }

    /// <summary>
    /// Three values, because unlinking addresses the package as a whole rather than a version or a
    /// repository.
    /// </summary>
    private void ValidateUnlinkPackage(string owner, string type, string name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (type == null)
            throw new ArgumentNullException(nameof(type));

        if (name == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// Default timing entry for the unlink operation.
    /// </summary>
    private void AfterUnlinkPackageDefaultImplementation(IUnlinkPackageApiResponse apiResponseLocalVar, string owner, string type, string name)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for UnlinkPackageAsync; it logs the exception with a fixed message.
    /// </summary>
    private void OnErrorUnlinkPackageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string type, string name)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

	/// <inheritdoc />
	public async Task<IUnlinkPackageApiResponse?> UnlinkPackageOrDefaultAsync(string owner, string type, string name, CancellationToken cancellationToken = default)
	{
		// Maps any exception to null; a 404 still arrives as a response object with IsNotFound
		// true.
		try
		{
			return await UnlinkPackageAsync(owner, type, name, cancellationToken).ConfigureAwait(false);
		}
		catch(Exception)
		{
			return null;
		}
	}

    /// <inheritdoc />
    /// <param name="owner">package owner</param>
    /// <param name="type">package type (e.g. &quot;container&quot;, &quot;generic&quot;, &quot;helm&quot;, &quot;maven&quot;, &quot;npm&quot;, &quot;nuget&quot;, &quot;pypi&quot;, &quot;rubygems&quot;, etc.)</param>
    /// <param name="name">package name</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUnlinkPackageApiResponse</returns>
    public async Task<IUnlinkPackageApiResponse> UnlinkPackageAsync(string owner, string type, string name, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateUnlinkPackage(owner, type, name);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
            uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
            // The literal -/unlink segment follows the name, and no repository name is needed.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/packages/{owner}/{type}/{name}/-/unlink" : HttpClient.BaseAddress!.AbsolutePath + "/packages/{owner}/{type}/{name}/-/unlink";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btype%7D", System.Uri.EscapeDataString(type.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));

            NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenOTPLocalVar);
            tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthLocalVar);
            tokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudoLocalVar);
            tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

            ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
            tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudoLocalVar);
            tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentokenLocalVar);
            tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

            // POST with no content, like the link operation.
            httpRequestMessageLocalVar.Method = new HttpMethod("POST");

            DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper for this call exposes IsCreated and IsNotFound only.
                    UnlinkPackageApiResponse apiResponseLocalVar = new UnlinkPackageApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UnlinkPackageApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/packages/{owner}/{type}/{name}/-/unlink", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterUnlinkPackageDefaultImplementation(apiResponseLocalVar, owner, type, name);

                    Events.ExecuteOnUnlinkPackage(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        // Reset last token used when 429 rate limit
                        foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars) {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Failures are logged, raised through ExecuteOnErrorUnlinkPackage and rethrown
            // unchanged.
            OnErrorUnlinkPackageDefaultImplementation(e, "/packages/{owner}/{type}/{name}/-/unlink", uriBuilderLocalVar.Path, owner, type, name);
            Events.ExecuteOnErrorUnlinkPackage(e);
            throw;
        }
    }

    /// <summary>
    /// The <see cref="DeletePackageApiResponse"/>
    /// </summary>
    public class DeletePackageApiResponse : ApiResponse, IDeletePackageApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<DeletePackageApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public DeletePackageApiResponse(ILogger<DeletePackageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored here. The request, response, raw body, path template, send
            // time and serializer options all go to the ApiResponse base constructor.
            Logger = logger;
        }
        #endregion Constructors
        /// <summary>
        /// Status No Content
        /// </summary>
        /// <returns></returns>
        public bool IsNoContent => StatusCode == HttpStatusCode.NoContent;

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        /// <summary>
        /// Writes the exception with the status code as the structured {code} value.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="GetLatestPackageVersionApiResponse"/>
    /// </summary>
    public class GetLatestPackageVersionApiResponse : ApiResponse, IGetLatestPackageVersionApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<GetLatestPackageVersionApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public GetLatestPackageVersionApiResponse(ILogger<GetLatestPackageVersionApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The raw body has already been handed to the base class; this class adds status
            // checks and typed access on top of it.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk => StatusCode == HttpStatusCode.OK;

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public Package? Ok()
        {
            // Parses RawContent on every call, without caching. On any status other than 200 it
            // returns null without parsing. Malformed JSON throws JsonException to the caller,
            // while a body of literal null yields null.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<Package>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Attempts to deserialize the response body as the IApiResponseOf.Ok when the response status code is 200
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out Package? result)
        {
            // Reset first so the out value is null whenever deserialization throws.
            result = null;

            try
            {
                // Ok() does the status check and the parsing; this wrapper only catches what it
                // throws.
                result = Ok();
            }
            catch(Exception e)
            {
                // Deserialization failures are logged under status 200, the only status for which
                // parsing is attempted.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // False in three cases: status is not 200, the JSON is malformed, or the body is
            // literal null. True only when a Package object was produced.
            return result != null;
        }

        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        /// <summary>
        /// Logs with the {code} placeholder filled by the status passed in, which TryOk sets to
        /// 200.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="GetPackageApiResponse"/>
    /// </summary>
    public class GetPackageApiResponse : ApiResponse, IGetPackageApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<GetPackageApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public GetPackageApiResponse(ILogger<GetPackageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Holds only the logger; everything else is kept by ApiResponse.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk => StatusCode == HttpStatusCode.OK;

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public Package? Ok()
        {
            // Returns null on any status other than 200 and parses RawContent again on each call.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<Package>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Attempts to deserialize the response body as the IApiResponseOf.Ok when the response status code is 200
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out Package? result)
        {
            // Guarantees a null out value if parsing throws.
            result = null;

            try
            {
                result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // A 404 response gives false here without any log entry, because Ok() returns null
            // without throwing.
            return result != null;
        }

        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Same structured error entry as the other response classes.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="LinkPackageApiResponse"/>
    /// </summary>
    public class LinkPackageApiResponse : ApiResponse, ILinkPackageApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<LinkPackageApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public LinkPackageApiResponse(ILogger<LinkPackageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored; this response type offers status checks and no typed
            // body.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status Created
        /// </summary>
        /// <returns></returns>
        public bool IsCreated => StatusCode == HttpStatusCode.Created;
        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs a deserialization failure with its status code as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="ListPackageFilesApiResponse"/>
    /// </summary>
    public class ListPackageFilesApiResponse : ApiResponse, IListPackageFilesApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<ListPackageFilesApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public ListPackageFilesApiResponse(ILogger<ListPackageFilesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored; the base class keeps the raw body.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk => StatusCode == HttpStatusCode.OK;

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public List<PackageFile>? Ok()
        {
            // A JSON array is turned into a list of PackageFile entries. An empty array gives an
            // empty list, which is non-null, so TryOk reports true for it.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<List<PackageFile>>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Attempts to deserialize the response body as the IApiResponseOf.Ok when the response status code is 200
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out List<PackageFile>? result)
        {
            // Ensures a null result if deserialization throws.
            result = null;

            try
            {
                result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // True even for an empty list; check Count when "no files" has to be told apart from a
            // result.
            return result != null;
        }

        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs a deserialization failure with its status code as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="ListPackageVersionsApiResponse"/>
    /// </summary>
    public class ListPackageVersionsApiResponse : ApiResponse, IListPackageVersionsApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<ListPackageVersionsApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public ListPackageVersionsApiResponse(ILogger<ListPackageVersionsApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored; the base class keeps the raw body.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk => StatusCode == HttpStatusCode.OK;

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public List<Package>? Ok()
        {
            // Parses RawContent as a list of Package records, and only when the status is 200.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<List<Package>>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Attempts to deserialize the response body as the IApiResponseOf.Ok when the response status code is 200
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out List<Package>? result)
        {
            // Reset first so a thrown deserialization error leaves the out value null.
            result = null;

            try
            {
                result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // False for a non-200 status, malformed JSON or a literal null body; an empty page
            // such as [] returns true with an empty list.
            return result != null;
        }

        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs a deserialization failure with its status code as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="ListPackagesApiResponse"/>
    /// </summary>
    public class ListPackagesApiResponse : ApiResponse, IListPackagesApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<ListPackagesApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public ListPackagesApiResponse(ILogger<ListPackagesApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored; the base class keeps the raw body.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public bool IsOk => StatusCode == HttpStatusCode.OK;

        /// <summary>
        /// Status OK
        /// </summary>
        /// <returns></returns>
        public List<Package>? Ok()
        {
            // Same list-of-Package parsing as the version listing. It runs afresh on every call
            // and only for status 200.
            return IsOk ? System.Text.Json.JsonSerializer.Deserialize<List<Package>>(RawContent, _jsonSerializerOptions) : null;
        }

        /// <summary>
        /// Attempts to deserialize the response body as the IApiResponseOf.Ok when the response status code is 200
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out List<Package>? result)
        {
            // Out value starts as null so a failed parse returns nothing partial.
            result = null;

            try
            {
                result = Ok();
            }
            catch(Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // True whenever a list came back, including an empty one when the owner has no
            // matching packages.
            return result != null;
        }

        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs a deserialization failure with its status code as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// The <see cref="UnlinkPackageApiResponse"/>
    /// </summary>
    public class UnlinkPackageApiResponse : ApiResponse, IUnlinkPackageApiResponse
    {
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger<UnlinkPackageApiResponse> Logger { get; }
        
        #region Constructors

        /// <summary>
        /// Constructs the Response
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage">The <see cref="HttpRequestMessage"/>.</param>
        /// <param name="httpResponseMessage">The <see cref="HttpResponseMessage"/>.</param>
        /// <param name="rawContent">The raw content.</param>
        /// <param name="path">The path to the API call.</param>
        /// <param name="requestedAt">When the request was made, in UTC.</param>
        /// <param name="jsonSerializerOptions">The Json serializer options.</param>
        public UnlinkPackageApiResponse(ILogger<UnlinkPackageApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Only the logger is stored; the response offers IsCreated and IsNotFound and no typed
            // body.
            Logger = logger;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Status Created
        /// </summary>
        /// <returns></returns>
        public bool IsCreated => StatusCode == HttpStatusCode.Created;
        #endregion Properties

        /// <summary>
        /// Not Found
        /// </summary>
        /// <returns></returns>
        public bool IsNotFound => StatusCode == HttpStatusCode.NotFound;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            // Logs a deserialization failure with its status code as the {code} value.
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
