/*
 * Builds and sends authenticated HTTP requests for three organization endpoints: label update
 * (PATCH /orgs/{org}/labels/{id}), team update (PATCH /teams/{id}) and organization lookup (GET
 * /orgs/{org}). It also holds the logging hooks and a null-returning wrapper for listing
 * organizations. Each *Async method follows the same fixed sequence: validate arguments, build the
 * URI from HttpClient.BaseAddress and the path template, attach an optional JSON or stream body,
 * attach the credentials from ApiKeyProvider and BasicTokenProvider, set Accept and Content-Type,
 * send, wrap the response, run the After hook and the Events callback, and start rate limiting on
 * a 429. Any exception is logged, raised through Events and rethrown, and the matching
 * *OrDefaultAsync method catches it and returns null instead. The methods share the class's
 * HttpClient, providers, loggers, Events and _jsonSerializerOptions.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
#pragma warning disable CS8618, CS0108, CS8603
namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class OrganizationApi : IOrganizationApi, IApi
{
    /// <summary>
    /// Error hook for OrgEditLabelAsync, called from its catch block before the Events callback and
    /// the rethrow; it is handed the path template, the partly built path and the call's arguments,
    /// and writes the exception at error level with a fixed message.
    /// </summary>
    private void OnErrorOrgEditLabelDefaultImplementation(
        Exception exceptionLocalVar,
        string pathFormatLocalVar,
        string pathLocalVar,
        string org,
        long id,
        Option<EditLabelOption> body = default
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IOrgEditLabelApiResponse?> OrgEditLabelOrDefaultAsync(string org, long id, Option<EditLabelOption> body = default, CancellationToken cancellationToken = default)
    {
        // Wraps OrgEditLabelAsync so callers get null instead of an exception; every exception
        // type is caught, including OperationCanceledException from the token, so a cancelled call
        // also yields null.
        try
        {
            return await OrgEditLabelAsync(org, id, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // The default for this reference-typed result is null; by now the inner method has
            // already logged the failure and fired its error event before rethrowing.
            return default;
        }
    }

    /// <summary>
    /// Update a label
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="org">name of the organization</param>
    /// <param name="id">id of the label to edit</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgEditLabelApiResponse</returns>
    public async Task<IOrgEditLabelApiResponse?> OrgEditLabelAsync(string org, long id, Option<EditLabelOption> body = default, CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the catch block can still pass its Path to the error hook;
        // if the failure happens before the path is assigned, that Path is still the builder's
        // initial value.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation runs inside the try, so an argument exception is logged and raised
            // through Events just like a transport failure before it is rethrown.
            ValidateOrgEditLabel(org,body);

            // The request message is disposed when this block ends, after the response has been
            // wrapped and returned.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Host, port and scheme are copied from HttpClient.BaseAddress, so it must be set;
                // a null base address throws here and takes the error path.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? "/orgs/{org}/labels/{id}"
                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/labels/{id}";
                // The UriBuilder Path setter escapes the braces, so the placeholders are searched
                // for in their escaped %7B...%7D form; the org value is percent-encoded by
                // Uri.EscapeDataString before it is substituted, so characters such as "/" or "?"
                // are not inserted raw.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                    "%7Borg%7D",
                    Uri.EscapeDataString(org.ToString()));
                // The label id is a long; for id 42 the last segment becomes "42".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                    "%7Bid%7D",
                    Uri.EscapeDataString(id.ToString()));
                // Starts an empty HttpUtility query collection that the query-string tokens below
                // add to; its ToString yields the encoded query text.
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // When body is set, a Stream value is sent as raw stream content and anything else
                // is serialized to JSON with the shared serializer options; an unset body leaves
                // Content null, which later skips the Content-Type header.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object) is Stream bodyStreamLocalVar
                        ? new StreamContent(bodyStreamLocalVar)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                // Every credential used on this request is kept here so that a 429 response can
                // put each of them into rate limiting.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Keys are fetched one at a time in this order, each awaited with the caller's
                // token; the first three are applied as request headers.
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                // These keys go into the query string instead: UseInQuery is given the builder and
                // the shared collection, and the builder's Query is rebuilt from the collection
                // after each call, so the URI reflects every key added so far.
                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is taken only after all query keys are added; assigning it earlier
                // would freeze a URI without them.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic credential is applied as a header and does not touch the URI, so it
                // can follow the RequestUri assignment.
                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                string[] contentTypes = new string[] {"application/json"};

                // Content-Type is set only when a body was attached, since a request without
                // Content has no content headers to carry it.
                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                // to determine the Accept header
                string?[] accepts = new string?[] {"application/json"};

                // Accept is added only when ClientUtils returns a value from the list; a null
                // choice leaves the header off.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");
                // The UTC timestamp is taken just before sending and handed to the response
                // wrapper; the After hook later logs DownloadedAt minus RequestedAt in seconds.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read fully into a string before the response message is disposed
                    // at the end of this block, and that string is what the wrapper receives along
                    // with the serializer options.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The unexpanded path template is passed rather than the concrete path, so the
                    // wrapper gets the endpoint pattern without the org or label values.
                    OrgEditLabelApiResponse apiResponseLocalVar = new OrgEditLabelApiResponse(
                        LoggerFactory.CreateLogger<OrgEditLabelApiResponse>(),
                        httpRequestMessageLocalVar,
                        httpResponseMessageLocalVar,
                        responseContentLocalVar,
                        "/orgs/{org}/labels/{id}",
                        requestedAtLocalVar,
                        _jsonSerializerOptions);
                    // Hooks run in a fixed order: the local logging hook, then the Events
                    // callback, then the rate-limit check, so subscribers see a 429 response
                    // before its tokens are marked.
                    AfterOrgEditLabelDefaultImplementation(apiResponseLocalVar, org, id, body);

                    Events.ExecuteOnOrgEditLabel(apiResponseLocalVar);
                    // A 429 does not throw; each collected token, the basic token included, gets
                    // BeginRateLimit, and the response is still returned to the caller.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                        {
                            item.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exceptionLocalVar)
        {
            // Passes the template and whatever path the builder held at the moment of failure,
            // then raises the error event; the bare throw rethrows the original exception with its
            // stack trace intact.
            OnErrorOrgEditLabelDefaultImplementation(exceptionLocalVar, "/orgs/{org}/labels/{id}", uriBuilderLocalVar.Path,org,id,body);
            Events.ExecuteOnErrorOrgEditLabel(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// Rejects an Option that was explicitly set to null; an unset Option passes, and the request
    /// is then sent with no body.
    /// </summary>
    private void ValidateOrgEditTeam(Option<EditTeamOption> body)
    {
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Logs one information line with the elapsed seconds left-aligned to nine characters, then the
    /// status code and path; 0.25 seconds prints as "0.25" followed by five spaces.
    /// </summary>
    private void AfterOrgEditTeamDefaultImplementation(IOrgEditTeamApiResponse apiResponseLocalVar, int id, Option<EditTeamOption> body = default)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for OrgEditTeamAsync with the same role and call order as the label hook; it has
    /// no org argument because the team route carries only an id.
    /// </summary>
    private void OnErrorOrgEditTeamDefaultImplementation(
        Exception exceptionLocalVar,
        string pathFormatLocalVar,
        string pathLocalVar,
        int id,
        Option<EditTeamOption> body = default
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IOrgEditTeamApiResponse?> OrgEditTeamOrDefaultAsync(int id, Option<EditTeamOption> body = default, CancellationToken cancellationToken = default)
    {
        // Same null-on-failure wrapper as for labels; any exception, cancellation included,
        // becomes null.
        try
        {
            return await OrgEditTeamAsync(id, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return default;
        }
    }

    /// <summary>
    /// Update a team
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">id of the team to edit</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgEditTeamApiResponse</returns>
    public async Task<IOrgEditTeamApiResponse?> OrgEditTeamAsync(int id, Option<EditTeamOption> body = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the same reason as in the label update: the catch block reports
        // its Path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Only the body is checked; id is a value type and needs no null check.
            ValidateOrgEditTeam(body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                // Team routes are addressed by id alone, with no organization segment, e.g. base
                // path "/api/v1" and id 7 give "/api/v1/teams/7".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? "/teams/{id}"
                    : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}";
                // The team id is an int here, unlike the long label id.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                    "%7Bid%7D",
                    Uri.EscapeDataString(id.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // Same body rule as the label update: a Stream goes out raw, any other value as
                // JSON, and an unset Option sends nothing.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object) is Stream bodyStreamLocalVar
                        ? new StreamContent(bodyStreamLocalVar)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Credentials follow the same order as the label update: three header keys, three
                // query keys, then RequestUri, then the basic header.
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Fixed only after the last query key has rebuilt the builder's Query.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                string[] contentTypes = new string[] {"application/json"};

                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                // Content-Type is skipped when no body was set.
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                // to determine the Accept header
                string?[] accepts = new string?[] {"application/json"};

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");
                // Taken immediately before sending so the logged duration covers only the round
                // trip and the read below.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper is given "/teams/{id}" as its path, not the expanded one.
                    OrgEditTeamApiResponse apiResponseLocalVar = new OrgEditTeamApiResponse(
                        LoggerFactory.CreateLogger<OrgEditTeamApiResponse>(),
                        httpRequestMessageLocalVar,
                        httpResponseMessageLocalVar,
                        responseContentLocalVar,
                        "/teams/{id}",
                        requestedAtLocalVar,
                        _jsonSerializerOptions);
                    // Logging hook first, then the Events callback, then the rate-limit check,
                    // matching the label update.
                    AfterOrgEditTeamDefaultImplementation(apiResponseLocalVar, id, body);

                    Events.ExecuteOnOrgEditTeam(apiResponseLocalVar);
                    // On 429 each token used here, basic token included, starts rate limiting, and
                    // the response is still returned normally.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                        {
                            item.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exceptionLocalVar)
        {
            // Reports the failure with the template and the builder's current path, raises the
            // error event, then rethrows the same exception.
            OnErrorOrgEditTeamDefaultImplementation(exceptionLocalVar, "/teams/{id}", uriBuilderLocalVar.Path,id,body);
            Events.ExecuteOnErrorOrgEditTeam(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// Only null is rejected; an empty org passes and produces the path "/orgs/" with an empty
    /// final segment.
    /// </summary>
    private void ValidateOrgGet(string org)
    {
        if (org == null)
            throw new ArgumentNullException(nameof(org));
    }

    /// <summary>
    /// Logs elapsed seconds padded to nine characters, the status code and the path for the
    /// organization lookup.
    /// </summary>
    private void AfterOrgGetDefaultImplementation(IOrgGetApiResponse apiResponseLocalVar, string org)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    private void OnErrorOrgGetDefaultImplementation(
        Exception exceptionLocalVar,
        string pathFormatLocalVar,
        string pathLocalVar,
        string org
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IOrgGetApiResponse?> OrgGetOrDefaultAsync(string org, CancellationToken cancellationToken = default)
    {
        // Any failure of the lookup, cancellation included, is turned into a null result here.
        try
        {
            return await OrgGetAsync(org, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return default;
        }
    }

    /// <summary>
    /// Get an organization
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="org">name of the organization to get</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgGetApiResponse</returns>
    public async Task<IOrgGetApiResponse?> OrgGetAsync(string org, CancellationToken cancellationToken = default)
    {
        // Outside the try so the error hook can still read its Path after a failure.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            ValidateOrgGet(org);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                // As with labels, a "/" base path is dropped and any other base path is prefixed,
                // e.g. "/api/v1" gives "/api/v1/orgs/{org}".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? "/orgs/{org}"
                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                    "%7Borg%7D",
                    Uri.EscapeDataString(org.ToString()));
                // This GET adds no query parameters of its own, but the collection is still needed
                // because the query-string tokens write into it.
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // Collected so each credential can be put into rate limiting if the server answers
                // 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Assigned after the three query keys so the sent URI carries them.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // to determine the Accept header
                string?[] accepts = new string?[] {"application/json"};

                // No body is ever attached to this GET, so no Content-Type is chosen at all; only
                // Accept is set.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // GET is the only method in this file that sends no body.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper receives the read content, the "/orgs/{org}" template, the
                    // request time and the serializer options.
                    OrgGetApiResponse apiResponseLocalVar = new OrgGetApiResponse(
                        LoggerFactory.CreateLogger<OrgGetApiResponse>(),
                        httpRequestMessageLocalVar,
                        httpResponseMessageLocalVar,
                        responseContentLocalVar,
                        "/orgs/{org}",
                        requestedAtLocalVar,
                        _jsonSerializerOptions);
                    // Logging hook, then Events, then the 429 check, the same order as the other
                    // calls.
                    AfterOrgGetDefaultImplementation(apiResponseLocalVar, org);

                    Events.ExecuteOnOrgGet(apiResponseLocalVar);
                    // A 429 marks every collected token and still returns the wrapped response
                    // rather than throwing.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                        {
                            item.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exceptionLocalVar)
        {
            // Same error path as the other calls: log, raise the error event, rethrow unchanged.
            OnErrorOrgGetDefaultImplementation(exceptionLocalVar, "/orgs/{org}", uriBuilderLocalVar.Path,org);
            Events.ExecuteOnErrorOrgGet(exceptionLocalVar);
            throw;
        }
    }

    /// <summary>
    /// Logging hook for the organization list call; the logged line holds timing, status code and
    /// path, not the paging values.
    /// </summary>
    private void AfterOrgGetAllDefaultImplementation(
        IOrgGetAllApiResponse apiResponseLocalVar,
        Option<int> page,
        Option<int> limit
    )
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Error hook for the organization list call; it writes the exception at error level with the
    /// same fixed message as the other hooks.
    /// </summary>
    private void OnErrorOrgGetAllDefaultImplementation(
        Exception exceptionLocalVar,
        string pathFormatLocalVar,
        string pathLocalVar,
        Option<int> page,
        Option<int> limit
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IOrgGetAllApiResponse?> OrgGetAllOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // page and limit are Options, so an unset value is passed on as unset rather than as zero,
        // and any exception from the inner call, cancellation included, becomes a null result.
        try
        {
            return await OrgGetAllAsync(page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return default;
        }
    }
}
