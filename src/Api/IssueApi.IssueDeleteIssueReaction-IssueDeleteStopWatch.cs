/*
 * Sends DELETE requests that remove a reaction from an issue, delete a label, delete a milestone
 * and delete an issue's stopwatch, and holds the null-check validators and default logging hooks
 * those requests use. Each Async method runs the same pipeline: it validates arguments, builds the
 * URI from HttpClient.BaseAddress and a path template, attaches every token from ApiKeyProvider
 * and BasicTokenProvider, sends the request and wraps the reply in a typed response. Then it runs
 * the After hook, raises the matching Events notification and, on HTTP 429, tells every token to
 * begin rate limiting. On any exception it runs the error hook and error event and rethrows. The
 * OrDefault wrappers turn any exception from their Async counterpart into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Mime;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class IssueApi : IIssueApi
{
    /// <summary>
    /// Remove a reaction from an issue
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="content">Provide options for reactions (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteIssueReactionApiResponse> IssueDeleteIssueReactionAsync(string owner, string repo, long index, Option<EditReactionOption?> content = default, CancellationToken cancellationToken = default)
    {
        // The builder is declared outside the try so the catch block can still read whatever path
        // had been built when a failure happened, including failures in validation before any path
        // was assigned.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation runs inside the try, so an ArgumentNullException for a null owner or repo
            // still passes through the error hook and error event before it is rethrown to the
            // caller.
            ValidateIssueDeleteIssueReaction(owner, repo, content);
            // The request message lives only for this block, so it is disposed after the response
            // has been wrapped and returned.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Only host, port and scheme are copied from the base address. The path is rebuilt
                // below and the query comes solely from the query-placed tokens, so any query
                // string on the base address is not carried over.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/reactions" : 
                $"{HttpClient.BaseAddress.AbsolutePath}" + "/repos/{owner}/{repo}/issues/{index}/reactions";
                // The UriBuilder Path setter percent-escapes the braces, so each placeholder is
                // searched for as "%7B" + name + "%7D". Each value is data-escaped before
                // substitution, so with owner "o", repo "r" and index 7 the path becomes
                // ".../repos/o/r/issues/7/reactions".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                // The index is a long and is not validated, so a negative value such as -3 is
                // inserted as "-3" rather than rejected.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "index" + "%7D", Uri.EscapeDataString(index.ToString()));
                // Parsing an empty string yields an empty, writable name/value collection. It is
                // shared by every query-placed token, and its ToString renders URL-encoded pairs
                // joined by '&'.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                
                // A body is attached only when the caller explicitly set the option, so the
                // default leaves the request without content. A Stream value is sent as-is; any
                // other value, including an explicitly set null, is serialized as JSON with the
                // shared serializer options.
                if (content.IsSet)
                    httpRequestMessageLocalVar.Content = (content.Value as object) is System.IO.Stream stream? new StreamContent(stream) : new StringContent(System.Text.Json.JsonSerializer.Serialize(content.Value, _jsonSerializerOptions));

                // Every fetched token is collected here, whether it ends up in a header or the
                // query, so that a 429 reply can put all of them into rate limiting and not only
                // the one the server objected to.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header-placed keys are fetched one at a time in a fixed order. Each fetch
                    // observes the cancellation token, so a cancellation here lands in the catch
                    // block like any other failure.
                    var tokenApiKeyXMIVAZAOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMIVAZAOTPLocalVar);
                    tokenApiKeyXMIVAZAOTPLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // From here the keys are placed in the query. Each one receives the builder
                    // and the shared collection rather than the request alone.
                    var tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    // The query is rebuilt from the shared collection after each query token, so
                    // it always holds every pair added so far. After two tokens it could read
                    // "a=1&b=2".
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    
                    // RequestUri is assigned only after the last query rebuild. Assigning it
                    // earlier would send a URI missing the later query pairs, because the request
                    // keeps the Uri value taken at assignment.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched last and joins the rate-limit list. Applying it
                    // after the URI is fixed is fine because it works on the request headers, not
                    // the builder.
                    var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, ""); 

                // The Content-Type header is set only when a body exists and the selector returns
                // a non-null type. Setting it on a null Content would throw.
                var contentType = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);

                // The HTTP method can be set at any point before sending, because
                // HttpRequestMessage keeps it separately from the URI and headers.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // The UTC timestamp is taken just before sending. The After hook later subtracts
                // it from DownloadedAt to log elapsed seconds.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Transport failures and cancellation throw into the catch block. Non-success
                // status codes do not throw, so they flow on as ordinary responses.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string while the response is still open,
                    // because the response is disposed when this block exits.
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper receives the path template rather than the filled-in path,
                    // together with the request, response, body text, start time, serializer
                    // options and its own logger created from LoggerFactory.
                    var apiResponseLocalVar = new IssueApi.IssueDeleteIssueReactionApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<IssueApi.IssueDeleteIssueReactionApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/reactions", requestedAtLocalVar, _jsonSerializerOptions);

                    // The After hook runs for every status code, including errors and 429, and
                    // always before subscribers are notified.
                    AfterIssueDeleteIssueReactionDefaultImplementation(apiResponseLocalVar, owner, repo, index, content);

                    Events.ExecuteOnIssueDeleteIssueReaction(apiResponseLocalVar);

                    // Only status 429 starts rate limiting. Other error statuses leave the tokens
                    // untouched.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
	                    foreach (var item in tokenBaseLocalVars)
	                    {
		                    item.BeginRateLimit();
	                    }
                    }

                    // The response is returned whatever its status, so callers must check
                    // StatusCode themselves.
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The error hook gets the template and the partly built path so a failure can be
            // placed. The Events notification follows it.
            OnErrorIssueDeleteIssueReactionDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/reactions", uriBuilderLocalVar.Path, owner, repo, index, content);
            Events.ExecuteOnErrorIssueDeleteIssueReaction(e);
            // A bare throw rethrows the original exception with its stack trace intact, after
            // logging and notification.
            throw;
        }
    }

    /// <summary>
    /// Only null is rejected: empty strings pass. The label id is a long and is not checked, so
    /// zero or negative ids reach the server.
    /// </summary>
    private void ValidateIssueDeleteLabel(string owner, string repo)
    {
        if (owner == null)
			throw new ArgumentNullException(nameof(owner));

		if (repo == null)
			throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Logs elapsed seconds, status code and path from the response. The owner, repo and id
    /// arguments are accepted but not used by this default.
    /// </summary>
    private void AfterIssueDeleteLabelDefaultImplementation(IIssueDeleteLabelApiResponse apiResponseLocalVar, string owner, string repo, long id)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with a fixed message. The path template, built path and arguments it
    /// receives are not included in the log entry.
    /// </summary>
    private void OnErrorIssueDeleteLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Delete a label Returns null if the request fails
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the label to delete</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteLabelApiResponse?> IssueDeleteLabelOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
    {
        // Any exception from IssueDeleteLabelAsync becomes null, including validation errors and
        // OperationCanceledException. That method already ran its error hook and event before
        // rethrowing, so the failure is still logged.
        try
        {
            return await IssueDeleteLabelAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
           // Null therefore means an exception occurred. An HTTP error status such as 404 still
           // returns a response object, not null.
           return null;
        }
    }

    /// <summary>
    /// Delete a label
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the label to delete</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteLabelApiResponse> IssueDeleteLabelAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
    {
        // Follows the same pipeline as the reaction call but sends no body, so there is no content
        // or Content-Type step.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Only owner and repo are validated; the long id needs no null check.
            ValidateIssueDeleteLabel(owner, repo);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/labels/{id}" : 
                $"{HttpClient.BaseAddress.AbsolutePath}" + "/repos/{owner}/{repo}/labels/{id}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                // With owner "o", repo "r" and id 42, the path ends in "/repos/o/r/labels/42".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "id" + "%7D", Uri.EscapeDataString(id.ToString()));
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                

                // The same six keys plus the basic token are fetched in the same order, and all of
                // them go into the rate-limit list.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var tokenApiKeyXMIVAZAOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMIVAZAOTPLocalVar);
                    tokenApiKeyXMIVAZAOTPLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    // The query is rebuilt after each query token so none of the pairs is lost
                    // when RequestUri is assigned.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    
                    // Assigned after the final query rebuild so the sent URI carries every query
                    // pair.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, ""); 

                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // Taken immediately before sending so the logged duration covers only the round
                // trip and body download.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read as text before the response is disposed, even though a
                    // delete reply may be empty.
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new IssueApi.IssueDeleteLabelApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<IssueApi.IssueDeleteLabelApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterIssueDeleteLabelDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                    Events.ExecuteOnIssueDeleteLabel(apiResponseLocalVar);

                    // Only a 429 status puts the collected tokens into rate limiting; the response
                    // is still returned afterwards.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
        catch(Exception e)
        {
            // Failures are logged with the label template and whatever path was built, then
            // published as an event before rethrowing.
            OnErrorIssueDeleteLabelDefaultImplementation(e, "/repos/{owner}/{repo}/labels/{id}", uriBuilderLocalVar.Path, owner, repo, id);
            Events.ExecuteOnErrorIssueDeleteLabel(e);
            throw;
        }
    }

    /// <summary>
    /// The milestone id is a string here, so three values are null-checked in order and the first
    /// null one is named in the exception. Empty strings still pass.
    /// </summary>
    private void ValidateIssueDeleteMilestone(string owner, string repo, string id)
    {
        if (owner == null)
			throw new ArgumentNullException(nameof(owner));

		if (repo == null)
			throw new ArgumentNullException(nameof(repo));

		if (id == null)
			throw new ArgumentNullException(nameof(id));
    }

    /// <summary>
    /// Default After hook: logs timing, status and path only. The milestone arguments are ignored.
    /// </summary>
    private void AfterIssueDeleteMilestoneDefaultImplementation(IIssueDeleteMilestoneApiResponse apiResponseLocalVar, string owner, string repo, string id)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Default error hook: logs the exception with a fixed message and ignores the other
    /// parameters.
    /// </summary>
    private void OnErrorIssueDeleteMilestoneDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Delete a milestone Returns null if the request fails
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the milestone</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteMilestoneApiResponse?> IssueDeleteMilestoneOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default)
    {
        try
        {
            // Any exception, including a null id caught by validation, yields null after the inner
            // method has already logged and published it.
            return await IssueDeleteMilestoneAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
           return null;
        }
    }

    /// <summary>
    /// Delete a milestone
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the milestone</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteMilestoneApiResponse> IssueDeleteMilestoneAsync(string owner, string repo, string id, CancellationToken cancellationToken = default)
    {
        // Same DELETE pipeline as the label call, differing only in the string id and the
        // milestone path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation covers the string id, so a null id fails here before any token is fetched
            // or request built.
            ValidateIssueDeleteMilestone(owner, repo, id);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/milestones/{id}" : 
                $"{HttpClient.BaseAddress.AbsolutePath}" + "/repos/{owner}/{repo}/milestones/{id}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                // The id text is escaped as passed; unlike the long ids, it is not formatted from
                // a number.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "id" + "%7D", Uri.EscapeDataString(id.ToString()));
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                

                // Collects every token so a 429 reply can mark all of them.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var tokenApiKeyXMIVAZAOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMIVAZAOTPLocalVar);
                    tokenApiKeyXMIVAZAOTPLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    
                    // The URI is fixed only after all query-placed tokens have added their pairs.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, ""); 

                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Error statuses come back as responses; only transport failures or cancellation
                // reach the catch block.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new IssueApi.IssueDeleteMilestoneApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<IssueApi.IssueDeleteMilestoneApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/milestones/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterIssueDeleteMilestoneDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                    Events.ExecuteOnIssueDeleteMilestone(apiResponseLocalVar);

                    // A 429 status starts rate limiting on all collected tokens, after the hook
                    // and event have already run.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
        catch(Exception e)
        {
            // The error hook receives the milestone template and partial path; the event is raised
            // next, then the exception is rethrown.
            OnErrorIssueDeleteMilestoneDefaultImplementation(e, "/repos/{owner}/{repo}/milestones/{id}", uriBuilderLocalVar.Path, owner, repo, id);
            Events.ExecuteOnErrorIssueDeleteMilestone(e);
            throw;
        }
    }

    /// <summary>
    /// Checks only owner and repo for null. The long index is not validated.
    /// </summary>
    private void ValidateIssueDeleteStopWatch(string owner, string repo)
    {
        if (owner == null)
			throw new ArgumentNullException(nameof(owner));

		if (repo == null)
			throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Default After hook for the stopwatch call: logs duration, status and path, and ignores the
    /// other arguments.
    /// </summary>
    private void AfterIssueDeleteStopWatchDefaultImplementation(IIssueDeleteStopWatchApiResponse apiResponseLocalVar, string owner, string repo, long index)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Default error hook: records the exception under a fixed message.
    /// </summary>
    private void OnErrorIssueDeleteStopWatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Delete an issue's existing stopwatch. Returns null if the request fails
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue to stop the stopwatch on</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteStopWatchApiResponse?> IssueDeleteStopWatchOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
    {
        try
        {
            // Exceptions from the stopwatch call, including cancellation, are swallowed here and
            // returned as null.
            return await IssueDeleteStopWatchAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
           return null;
        }
    }

    /// <summary>
    /// Delete an issue&#x27;s existing stopwatch.
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue to stop the stopwatch on</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="ApiResponse"/></returns>
    public async Task<IIssueDeleteStopWatchApiResponse> IssueDeleteStopWatchAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
    {
        // Same pipeline again, with no body and a path whose last segment is "delete" while the
        // HTTP method is also DELETE.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            ValidateIssueDeleteStopWatch(owner, repo);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/stopwatch/delete" : 
                $"{HttpClient.BaseAddress.AbsolutePath}" + "/repos/{owner}/{repo}/issues/{index}/stopwatch/delete";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                // With owner "o", repo "r" and index 5, the path ends in
                // "/repos/o/r/issues/5/stopwatch/delete".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "index" + "%7D", Uri.EscapeDataString(index.ToString()));
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                

                // Every token is gathered so that a 429 reply can start rate limiting on all of
                // them.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var tokenApiKeyXMIVAZAOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMIVAZAOTPLocalVar);
                    tokenApiKeyXMIVAZAOTPLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar); 
                    var tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    var tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar); 
                    // This final rebuild leaves the builder holding every query pair before the
                    // URI is captured.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString(); 
                    
                    // RequestUri must follow the last query rebuild, or later pairs would be
                    // missing from the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, ""); 

                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // The start time for the duration logged by the After hook.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper is built with the stopwatch path template, so logs and consumers
                    // see the template rather than the filled-in values.
                    var apiResponseLocalVar = new IssueApi.IssueDeleteStopWatchApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<IssueApi.IssueDeleteStopWatchApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/stopwatch/delete", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterIssueDeleteStopWatchDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                    Events.ExecuteOnIssueDeleteStopWatch(apiResponseLocalVar);

                    // Only 429 triggers rate limiting on the collected tokens.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
        catch(Exception e)
        {
            // Failures are logged, published and rethrown unchanged.
            OnErrorIssueDeleteStopWatchDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/stopwatch/delete", uriBuilderLocalVar.Path, owner, repo, index);
            Events.ExecuteOnErrorIssueDeleteStopWatch(e);
            throw;
        }
    }

    /// <summary>
    /// Checks owner, repo and user for null in that order and throws for the first one found. Empty
    /// strings pass.
    /// </summary>
    private void ValidateIssueDeleteSubscription(string owner, string repo, string user)
    {
        if (owner == null)
			throw new ArgumentNullException(nameof(owner));

		if (repo == null)
			throw new ArgumentNullException(nameof(repo));

		if (user == null)
			throw new ArgumentNullException(nameof(user));
    }
}
