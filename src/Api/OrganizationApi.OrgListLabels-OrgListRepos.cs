/*
 * Builds and sends authenticated GET requests that list an organization's labels, members, public
 * members and repositories, and wraps each reply in a typed response object. Each public Async
 * method first validates the organization name. It then builds the URI from the HttpClient base
 * address, an endpoint path and the optional page and limit values, and attaches every credential
 * fetched from ApiKeyProvider and BasicTokenProvider. After sending, it logs the result, raises
 * the matching Events callback and marks all its tokens rate-limited on HTTP 429. Failures are
 * logged, reported through Events and rethrown, while each OrDefault variant turns any exception
 * from its Async call into null.
 */
#nullable enable
#pragma warning disable 8625

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api;

/// <inheritdoc />
public sealed partial class OrganizationApi : IOrganizationApi
{
    /// <summary>
    /// Logs the api response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    private void AfterOrgListLabelsDefaultImplementation(IOrgListLabelsApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
    {
        // Logs the round-trip seconds (DownloadedAt minus RequestedAt, left-aligned in nine
        // characters), then the status code, then the path. Microsoft.Extensions.Logging fills
        // placeholders in order of appearance, so {3} takes the third argument, the path. A reply
        // taking a quarter second logs 0.25 first.
        Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt-apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

     /// <summary>
     /// Called from the catch block of OrgListLabelsAsync before the rethrow. Only the exception
     /// reaches the logger; the path template, current path and arguments are accepted but not
     /// written.
     /// </summary>
     private void OnErrorOrgListLabelsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List an organization&#x27;s labels
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListLabelsApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListLabelsApiResponse?> OrgListLabelsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Catches any exception from OrgListLabelsAsync, including a null org, a transport failure
        // or cancellation, after that method has already logged it and raised its error event.
        try
        {
            return await OrgListLabelsAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Null is the only failure signal here. A reply with a non-success status still comes
            // back as a response object unless building that object throws.
            return null;
        }
    }


    /// <summary>
    /// List an organization&#x27;s labels
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListLabelsApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListLabelsApiResponse> OrgListLabelsAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Created before the try so the catch block can still report its Path. If the failure
        // comes before the path is assigned, Path is the UriBuilder default "/".
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Runs inside the try, so a null org is logged, raised through
            // ExecuteOnErrorOrgListLabels and rethrown like any transport failure.
            ValidateOrgListLabels(org);

            // The request is disposed when this block exits, after the response object has been
            // built from it.
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                // Only host, port, scheme and path are copied from BaseAddress; a query on the
                // base address is not carried over.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // A root base path is dropped so the result does not start with "//". Otherwise
                // the endpoint is appended: a base path of /api/v1 yields
                // /api/v1/orgs/{org}/labels.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/labels" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/labels";
                // Assigning UriBuilder.Path escapes the braces, so the placeholder is matched in
                // its escaped form and replaced by the org name escaped with EscapeDataString.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                // ParseQueryString on an empty string gives an empty, writable collection. Its
                // ToString produces a URL-encoded query string, so it serves here as a query
                // builder.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // An unset Option adds no key at all, so an unset page sends no page parameter.
                // Only set values are formatted through ClientUtils.ParameterToString.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                // Keys appear in the order they were added, page before limit, and the API-key
                // tokens below may append more.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Collects every credential applied to this request so a 429 reply can put all of
                // them into rate limiting together.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Tokens are fetched in a fixed order, each awaited with the caller's cancellation
                // token, so cancellation can stop the call before anything is sent. The first
                // three fetched are handed to UseInHeader with the request.
                Mivaza.Net.Client.ApiKeyToken tokenMivazaOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenMivazaOtp);
                tokenMivazaOtp.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                // Query-placed tokens receive the builder and the shared collection. Query is
                // reassigned after each one so the builder reflects any keys that token added.
                Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccessToken);
                tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The lower-case "sudo" key is fetched separately from the "Sudo" header key
                // above, and this one goes to the query.
                Mivaza.Net.Client.ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo2);
                tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The URI is fixed here, after the last query token; a query credential applied
                // after this line would not reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic-auth token is fetched with an empty name and used only as a header,
                // which is why it can follow the URI assignment.
                Mivaza.Net.Client.BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicAuth);
                tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                // Accept is added only when SelectHeaderAccept returns a value for the single JSON
                // type offered.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Taken immediately before sending. The response object receives it as
                // RequestedAt, which the logger subtracts from DownloadedAt.
                var requestedAtLocalVar = System.DateTime.UtcNow;

                // SendAsync without a completion option buffers the whole body before returning;
                // the response message is disposed when this block exits.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read into a string here, while the response message is still
                    // open.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Passes the path template, not the concrete path, together with the request,
                    // response, body, start time and the class's shared serializer options.
                    var apiResponseLocalVar = new OrgListLabelsApiResponse(LoggerFactory.CreateLogger<OrgListLabelsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                    // After a reply the order is: log, raise the success event, apply rate
                    // limiting, return. An exception from this call or the event call lands in the
                    // catch block and is rethrown.
                    AfterOrgListLabelsDefaultImplementation(apiResponseLocalVar, org, page, limit);

                    Events.ExecuteOnOrgListLabels(apiResponseLocalVar);

                    // Only 429 gets extra handling; every other status, errors included, is
                    // returned unchanged.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Every token gathered above is rate-limited: the header, query and
                        // basic-auth credentials alike.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // Non-success statuses reach the caller as this object; only thrown exceptions
                    // go to the catch block.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Reports the current builder path, which is still the default "/" when validation was
            // what failed.
            OnErrorOrgListLabelsDefaultImplementation(e, "/orgs/{org}/labels", uriBuilderLocalVar.Path, org, page, limit);
            Events.ExecuteOnErrorOrgListLabels(e);
            // A bare throw keeps the original stack trace, so callers get the same exception that
            // was logged and raised.
            throw;
        }
    }

    /// <summary>
    /// Rejects only null. An empty org passes and produces the path /orgs//members.
    /// </summary>
    private void ValidateOrgListMembers(string org)
    {
        // verify the required parameter 'org' is set
        if (org == null)
            throw new System.ArgumentNullException(nameof(org));

    }

    /// <summary>
    /// Logs the api response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    private void AfterOrgListMembersDefaultImplementation(IOrgListMembersApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
    {
        // Same timing line as the labels request: seconds padded to nine characters, status code,
        // then path.
        Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt-apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

     /// <summary>
     /// Receives the "/orgs/{org}/members" template and the builder's current path from
     /// OrgListMembersAsync's catch block, but writes only the exception.
     /// </summary>
     private void OnErrorOrgListMembersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List an organization&#x27;s members
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListMembersApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListMembersApiResponse?> OrgListMembersOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Wraps OrgListMembersAsync. Every exception, cancellation included, becomes a null result
        // after the inner method has logged it.
        try
        {
            return await OrgListMembersAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }


    /// <summary>
    /// List an organization&#x27;s members
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListMembersApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListMembersApiResponse> OrgListMembersAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the catch block can report its Path, as in the labels
        // request.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateOrgListMembers(org);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same base-path rule: a root base gives /orgs/{org}/members, and a base of
                // /api/v1 gives /api/v1/orgs/{org}/members.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/members" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/members";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // An unset Option adds no key; set values go through ParameterToString.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Holds the same six credentials, in the same order as the labels request, so all
                // of them can be rate-limited on a 429.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenMivazaOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenMivazaOtp);
                tokenMivazaOtp.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccessToken);
                // Reassigning Query after UseInQuery keeps the builder in step with the
                // collection.
                tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo2);
                tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Any query credential must be applied above this assignment to be sent.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicAuth);
                tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                var requestedAtLocalVar = System.DateTime.UtcNow;

                // Buffers the whole body before returning, then disposes the response when the
                // block exits.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Built while the response message is still open, with the
                    // "/orgs/{org}/members" template as its path.
                    var apiResponseLocalVar = new OrgListMembersApiResponse(LoggerFactory.CreateLogger<OrgListMembersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/members", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterOrgListMembersDefaultImplementation(apiResponseLocalVar, org, page, limit);

                    Events.ExecuteOnOrgListMembers(apiResponseLocalVar);

                    // A 429 puts every token used here into rate limiting; other statuses return
                    // unchanged.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Logs, then raises ExecuteOnErrorOrgListMembers, then rethrows, so both the log and
            // subscribers see the failure before the caller does.
            OnErrorOrgListMembersDefaultImplementation(e, "/orgs/{org}/members", uriBuilderLocalVar.Path, org, page, limit);
            Events.ExecuteOnErrorOrgListMembers(e);
            throw;
        }
    }

    /// <summary>
    /// Only a null org is rejected. The check runs inside OrgListPublicMembersAsync's try, so the
    /// failure is logged and rethrown.
    /// </summary>
    private void ValidateOrgListPublicMembers(string org)
    {
        // verify the required parameter 'org' is set
        if (org == null)
            throw new System.ArgumentNullException(nameof(org));

    }

    /// <summary>
    /// Logs the api response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    private void AfterOrgListPublicMembersDefaultImplementation(IOrgListPublicMembersApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
    {
        // Times the public-members request the same way: elapsed seconds, status code, path.
        Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt-apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

     /// <summary>
     /// Only the exception reaches the logger; the template, current path and arguments are not
     /// written.
     /// </summary>
     private void OnErrorOrgListPublicMembersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List an organization&#x27;s public members
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListPublicMembersApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListPublicMembersApiResponse?> OrgListPublicMembersOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Returns null instead of throwing for any failure of OrgListPublicMembersAsync.
        try
        {
            return await OrgListPublicMembersAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }


    /// <summary>
    /// List an organization&#x27;s public members
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListPublicMembersApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListPublicMembersApiResponse> OrgListPublicMembersAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Outside the try so the catch block can read its Path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateOrgListPublicMembers(org);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Differs from the other endpoints only in its last segment, public_members; the
                // base-path rule is the same.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/public_members" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/public_members";
                // The braces were escaped when Path was assigned, so the escaped placeholder is
                // what gets replaced by the escaped org name.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Every credential fetched below is collected here for the 429 handling.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenMivazaOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenMivazaOtp);
                tokenMivazaOtp.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccessToken);
                tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo2);
                tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after all three query tokens so their keys are part of the sent URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicAuth);
                tokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                var requestedAtLocalVar = System.DateTime.UtcNow;

                // The body is fully buffered before this await completes.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var apiResponseLocalVar = new OrgListPublicMembersApiResponse(LoggerFactory.CreateLogger<OrgListPublicMembersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/public_members", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterOrgListPublicMembersDefaultImplementation(apiResponseLocalVar, org, page, limit);

                    // Runs after logging and before the 429 check, so subscribers see the response
                    // before its tokens are rate-limited.
                    Events.ExecuteOnOrgListPublicMembers(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Rate-limits all six tokens used for this request.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Passes the template and the builder's current path, though the handler writes only
            // the exception.
            OnErrorOrgListPublicMembersDefaultImplementation(e, "/orgs/{org}/public_members", uriBuilderLocalVar.Path, org, page, limit);
            Events.ExecuteOnErrorOrgListPublicMembers(e);
            throw;
        }
    }

    /// <summary>
    /// Null-only check on org for the repos request.
    /// </summary>
    private void ValidateOrgListRepos(string org)
    {
        // verify the required parameter 'org' is set
        if (org == null)
            throw new System.ArgumentNullException(nameof(org));

    }

    /// <summary>
    /// Logs the api response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="org"></param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    private void AfterOrgListReposDefaultImplementation(IOrgListReposApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
    {
        // Same timing log format as the other list requests.
        Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt-apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

     /// <summary>
     /// Writes only the exception; the remaining parameters are not logged.
     /// </summary>
     private void OnErrorOrgListReposDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List an organization&#x27;s repos
    /// </summary>
    /// <param name="org">name of the organization</param>
    /// <param name="page"> (optional)</param>
    /// <param name="limit"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IOrgListReposApiResponse</returns>
    public async System.Threading.Tasks.Task<IOrgListReposApiResponse?> OrgListReposOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Forwards org, page, limit and the cancellation token unchanged to OrgListReposAsync.
            return await OrgListReposAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any exception becomes null, so callers must check the result before use.
            return null;
        }
    }

}
