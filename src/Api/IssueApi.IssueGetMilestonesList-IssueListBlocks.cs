/*
 * Builds and sends authenticated GET requests for three repository listings: milestones,
 * repository-wide issue comments, and the issues a given issue blocks. It also holds the
 * null-returning wrappers and the logging hooks around them, including those for the attachment
 * listing. Each async method checks its required arguments, fills a UriBuilder from the HttpClient
 * base address and an escaped path template, and adds any optional filters to a query collection.
 * Each API-key token then writes itself into a header or the query before the URI is fixed and a
 * basic token is added. The response text, send time and path template go into a typed response
 * object, which passes through a logging hook and an event before it is returned. Any exception is
 * logged, raised as an error event and rethrown, while each OrDefault wrapper turns any exception
 * into null.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Net.Http;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents an API client for the issue-related endpoints.
/// </summary>
public sealed partial class IssueApi : IIssueApi, IApi
{
    /// <summary>
    /// Get all milestones
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="state">State of the milestone, &#x60;open&#x60; or &#x60;closed&#x60;, &#x60;all&#x60; (optional, default to open)</param>
    /// <param name="name">filter by milestone name (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueGetMilestonesListApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueGetMilestonesListApiResponse> IssueGetMilestonesListAsync(string owner, string repo, Option<string?> state = default, Option<string?> name = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can report its Path. If validation throws
        // first, that Path is still the UriBuilder default of a single slash.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Argument checks run before any request object exists, so anything they throw goes
            // through the catch below like any other failure: it is logged, raised as an event and
            // rethrown.
            ValidateIssueGetMilestonesList(owner, repo, state, name);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Only scheme, host, port and path come from the base address. Query is assigned
                // separately below, so any query on the base address is not carried into the
                // request.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // A base path of a lone slash is dropped so the template is not prefixed by it.
                // Otherwise the base path is prefixed, e.g. a base path of /api/v1 gives
                // /api/v1/repos/{owner}/{repo}/milestones.
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/milestones" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/milestones");
                // The UriBuilder Path setter percent-escapes the braces, which is why the
                // placeholder is searched for as %7Bowner%7D rather than {owner}. EscapeDataString
                // encodes the value first, e.g. my org becomes my%20org, so a space or slash in it
                // cannot split the path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // ParseQueryString over an empty string yields an empty collection whose ToString
                // URL-encodes the pairs and joins them with ampersands. The same collection is
                // later handed to the query-string tokens.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Only filters whose Option was explicitly set are sent. An unset Option adds no
                // key at all, leaving the choice to the server, which the documentation above says
                // defaults to open for state.
                if (state.IsSet)
                    parseQueryStringLocalVar["state"] = Client.ClientUtils.ParameterToString(state.Value, "o");

                if (name.IsSet)
                    parseQueryStringLocalVar["name"] = Client.ClientUtils.ParameterToString(name.Value, "o");

                // page is documented as 1-based, but no range check is made here. A value of 0 or
                // a negative number is formatted and sent as given.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                // Written once here so the URI carries the filters even when no query token adds
                // anything. It is rewritten after each query token below.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Every token fetched for this request is collected here, whether it goes into a
                // header, the query or basic auth. If the reply is 429, BeginRateLimit can then be
                // called on each one.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                {
                    // Header tokens come first. Each block fetches a key by name from
                    // ApiKeyProvider, passing the cancellation token so the wait can be cancelled,
                    // then lets the key write itself into the request headers.
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    // Query tokens write into the shared collection, so Query is rebuilt right
                    // after each one. Without that reassignment, the added key would not appear in
                    // the URI.
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }
                // Set only after the last query token, because changes to the builder or the
                // collection after this point would not reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is fetched under an empty name and touches only headers, so it
                // can follow the URI assignment. It still joins the list, so a 429 rate-limits it
                // as well.
                BasicToken tokenLocalVar2 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar, "");

                // SelectHeaderAccept picks from a single candidate here. If it returns null, the
                // check below leaves the request without an Accept header.
                string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new String[]{ "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // Taken just before sending, so the timing logged later covers the network round
                // trip rather than request building. The after-hook logs DownloadedAt minus this
                // value in seconds.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // SendAsync does not throw for error status codes, so a 404 or 500 continues below
                // and is returned as a response object. Transport failures and cancellation go to
                // the catch.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read fully into a string before the response object is built.
                    // Both messages are disposed when these using blocks exit on return, so the
                    // object gets text rather than an open stream.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The object receives the path template, not the expanded path, along with the
                    // send time and the shared serializer options used for its JSON.
                    IssueApi.IssueGetMilestonesListApiResponse apiResponseLocalVar = new IssueApi.IssueGetMilestonesListApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueGetMilestonesListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/milestones", requestedAtLocalVar, _jsonSerializerOptions);

                    // The default logging hook runs before the event, so subscribers are called
                    // after the log entry is written. Both receive the same object that is
                    // returned.
                    AfterIssueGetMilestonesListDefaultImplementation(apiResponseLocalVar, owner, repo, state, name, page, limit);
                    Events.ExecuteOnIssueGetMilestonesList(apiResponseLocalVar);

                    // A 429 does not throw. Every token used for this request is told to begin
                    // rate limiting, and the response is still returned to the caller.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                            item.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Receives both the path template and the builder's current Path. That Path is still
            // the default slash if the failure came before the path was assigned.
            OnErrorIssueGetMilestonesListDefaultImplementation(e, "/repos/{owner}/{repo}/milestones", uriBuilderLocalVar.Path, owner, repo, state, name, page, limit);
            Events.ExecuteOnErrorIssueGetMilestonesList(e);
            // A bare throw keeps the original stack trace. Callers see the same exception, whether
            // it is an ArgumentNullException from validation, a cancellation or a transport error.
            throw;
        }
    }

    /// <summary>
    /// Only null is rejected. An empty owner or repo passes and becomes an empty path segment.
    /// </summary>
    private void ValidateIssueGetRepoComments(string owner, string repo)
    {
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));

    }

    /// <summary>
    /// List all comments in a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueGetRepoCommentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueGetRepoCommentsApiResponse?> IssueGetRepoCommentsOrDefaultAsync(string owner, string repo, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Wraps IssueGetRepoCommentsAsync, which has already logged the failure and raised its
        // error event before this catch sees it.
        try
        {
            // Any exception, including a null argument or a cancelled token, becomes null, so a
            // null result does not say which failure happened. A non-success status is still
            // returned as a response object.
            return await IssueGetRepoCommentsAsync(owner, repo, since, before, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Logs at Information level the elapsed seconds between RequestedAt and DownloadedAt, the
    /// status code and the response Path. It runs before the success event is raised.
    /// </summary>
    private void AfterIssueGetRepoCommentsDefaultImplementation(IIssueGetRepoCommentsApiResponse apiResponseLocalVar, string owner, string repo, Option<DateTime> since, Option<DateTime> before, Option<int> page, Option<int> limit)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with a fixed message at Error level. The caller then raises the error
    /// event and rethrows.
    /// </summary>
    private void OnErrorIssueGetRepoCommentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<DateTime> since, Option<DateTime> before, Option<int> page, Option<int> limit)
    {
        Logger.LogError(
            exceptionLocalVar,
            "An error occurred while sending the request to the server."
        );
    }

    /// <summary>
    /// List all comments in a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueGetRepoCommentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueGetRepoCommentsApiResponse> IssueGetRepoCommentsAsync(string owner, string repo, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Kept outside the try so the catch can pass its Path to the error hook, as in the
        // milestones method above.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Rejects a null owner or repo with ArgumentNullException before any request is built.
            // The catch below logs it and rethrows.
            ValidateIssueGetRepoComments(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same base-path rule as above: a lone slash is dropped, and any other base path
                // is prefixed to /repos/{owner}/{repo}/issues/comments.
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments");
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // since and before are DateTime values formatted with the round-trip specifier o,
                // which gives ISO 8601 text. The collection then URL-encodes characters such as
                // the colons when it is turned into the query.
                if (since.IsSet)
                    parseQueryStringLocalVar["since"] = Client.ClientUtils.ParameterToString(since.Value, "o");

                // Both bounds are optional and sent independently. No check is made that before
                // lies after since.
                if (before.IsSet)
                    parseQueryStringLocalVar["before"] = Client.ClientUtils.ParameterToString(before.Value, "o");

                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Collects each token used, so that a 429 reply can start rate limiting on all of
                // them.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {

                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    // From here on, tokens go into the query. The Query string is rebuilt after
                    // each one so the URI stays in step with the collection.
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }
                // Fixed after the last query token. Moving it earlier would drop the query-based
                // keys from the sent URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken tokenLocalVar2 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar, "");

                string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new String[]{ "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // The HttpRequestMessage is disposed by its using block when the method returns,
                // after the response has been read.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body text is passed in as a string. The template path, not the expanded
                    // one, becomes the response Path.
                    IssueApi.IssueGetRepoCommentsApiResponse apiResponseLocalVar = new IssueApi.IssueGetRepoCommentsApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueGetRepoCommentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterIssueGetRepoCommentsDefaultImplementation(apiResponseLocalVar, owner, repo, since, before, page, limit);
                    Events.ExecuteOnIssueGetRepoComments(apiResponseLocalVar);

                    // A 429 does not throw. Every collected token has BeginRateLimit called, and
                    // the response is still returned.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                            item.BeginRateLimit();
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The builder Path shows how far URI building got before the failure. It is still the
            // default slash if validation threw.
            OnErrorIssueGetRepoCommentsDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments", uriBuilderLocalVar.Path, owner, repo, since, before, page, limit);
            Events.ExecuteOnErrorIssueGetRepoComments(e);
            throw;
        }
    }

    /// <summary>
    /// index is a string here, so it is null-checked alongside owner and repo. Its content is not
    /// checked.
    /// </summary>
    private void ValidateIssueListBlocks(string owner, string repo, string index)
    {
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));

        if (index == null)
            throw new System.ArgumentNullException(nameof(index));

    }

    /// <summary>
    /// List issues that are blocked by this issue
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListBlocksApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListBlocksApiResponse?> IssueListBlocksOrDefaultAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // The wrapped method has already logged the exception and raised its error event. This
        // catch only replaces the exception with null.
        try
        {
            // A null result stands for any failure, such as a null argument, a cancellation or a
            // transport error. A response with an error status comes back unchanged.
            return await IssueListBlocksAsync(owner, repo, index, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Logs elapsed seconds, status code and response Path at Information level, before the success
    /// event is raised.
    /// </summary>
    private void AfterIssueListBlocksDefaultImplementation(IIssueListBlocksApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<int> page, Option<int> limit)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with a fixed message at Error level. Rethrowing is left to the calling
    /// method.
    /// </summary>
    private void OnErrorIssueListBlocksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string index, Option<int> page, Option<int> limit)
    {
        Logger.LogError(
            exceptionLocalVar,
            "An error occurred while sending the request to the server."
        );
    }

    /// <summary>
    /// List issues that are blocked by this issue
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListBlocksApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListBlocksApiResponse> IssueListBlocksAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Outside the try so the catch can report how far the path was built.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation covers owner, repo and index. A null in any of them goes straight to the
            // catch.
            ValidateIssueListBlocks(owner, repo, index);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Three placeholders here. With a lone-slash base path, owner o, repo r and index
                // 12, the path ends up as /repos/o/r/issues/12/blocks.
                uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/blocks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/blocks");
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // index is escaped like the other values, so a non-numeric index still yields a
                // single path segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // page and limit are the only filters, and each is added only when its Option is
                // set.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Client.ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Client.ClientUtils.ParameterToString(limit.Value, "o");

                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Holds the header, query and basic tokens so that a 429 reply can rate-limit all
                // of them.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                }

                {
                    // Query tokens write into the collection, and Query is rebuilt after each so
                    // the key reaches the URI.
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }

                {
                    ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                }
                // Must follow the last query rewrite, or the query-based keys would be missing
                // from the sent request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Header-only basic token, added after the URI is fixed and included in the
                // rate-limit list.
                BasicToken tokenLocalVar2 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar, "");

                string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new String[]{ "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // SendAsync returns error status codes without throwing, so those responses reach
                // the typed response object below.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built from the fully read body text, the send time, the path template and
                    // the shared serializer options.
                    IssueApi.IssueListBlocksApiResponse apiResponseLocalVar = new IssueApi.IssueListBlocksApiResponse(LoggerFactory.CreateLogger<IssueApi.IssueListBlocksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/blocks", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging runs first, then event subscribers, all on the object that is
                    // returned.
                    AfterIssueListBlocksDefaultImplementation(apiResponseLocalVar, owner, repo, index, page, limit);
                    Events.ExecuteOnIssueListBlocks(apiResponseLocalVar);

                    // A 429 does not throw. The tokens are marked, and the response is returned as
                    // usual.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var item in tokenBaseLocalVars)
                            item.BeginRateLimit();
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The path template and the builder's current Path both go to the error hook before
            // the event is raised and the exception is rethrown.
            OnErrorIssueListBlocksDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/blocks", uriBuilderLocalVar.Path, owner, repo, index, page, limit);
            Events.ExecuteOnErrorIssueListBlocks(e);
            throw;
        }
    }

    /// <summary>
    /// Checks only owner and repo for null. The long index has no null to check.
    /// </summary>
    private void ValidateIssueListIssueAttachments(string owner, string repo)
    {
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));

    }

    /// <summary>
    /// List issue&#39;s attachments
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueListIssueAttachmentsApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueListIssueAttachmentsApiResponse?> IssueListIssueAttachmentsOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from IssueListIssueAttachmentsAsync becomes a null result, so the cause is
        // not visible to the caller.
        try
        {
            return await IssueListIssueAttachmentsAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Logs elapsed seconds, status code and response Path at Information level.
    /// </summary>
    private void AfterIssueListIssueAttachmentsDefaultImplementation(IIssueListIssueAttachmentsApiResponse apiResponseLocalVar, string owner, string repo, long index)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with a fixed message at Error level.
    /// </summary>
    private void OnErrorIssueListIssueAttachmentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
    {
        Logger.LogError(
            exceptionLocalVar,
            "An error occurred while sending the request to the server."
        );
    }
}
