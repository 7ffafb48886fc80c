/*
 * Sends authenticated GET requests to four repository endpoints and wraps each HTTP reply in a
 * response object for that endpoint: a repository archive, its assignable users, one branch, and
 * one branch protection rule. Each request method follows the same path: check its arguments,
 * build the URI from HttpClient.BaseAddress and an escaped route template, attach the credentials
 * from the key providers as headers or query parameters, send, run the After hook, raise the
 * success event, and on a 429 reply start rate limiting on every credential it used. Any exception
 * is logged by the OnError hook, raised as an error event and rethrown. Each OrDefault wrapper
 * turns that rethrow into a null result. All calls share HttpClient, the token providers, Events,
 * LoggerFactory, Logger and _jsonSerializerOptions.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;
/// <inheritdoc />
public sealed partial class RepositoryApi : IRepositoryApi, IApi
{
    /// <summary>
    /// Get an archive of a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="archive">the git reference for download with attached archive format (e.g. master.zip)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IRepoGetArchiveApiResponse</returns>
    public async System.Threading.Tasks.Task<IRepoGetArchiveApiResponse> RepoGetArchiveAsync(string owner, string repo, string archive, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the catch block can still pass uriBuilderLocalVar.Path to
        // the error hook. If a failure happens before the path is assigned, the builder still
        // holds only its default path, not the route.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation runs inside the try, so a failure here is also logged, raised through
            // Events and rethrown. It also happens before any token provider is asked for a
            // credential.
            ValidateRepoGetArchive(owner, repo, archive);
            // The request message is disposed when this block exits, whether the method returns
            // the response object or throws.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Only scheme, host, port and path are copied from BaseAddress, so any query
                // string on the base address is dropped. BaseAddress must be set: if it is null,
                // reading Host throws, and the catch logs that exception and rethrows it.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/repos/{owner}/{repo}/archive/{archive}" : (HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/archive/{archive}"));
                // Setting Path makes UriBuilder escape the braces, so each placeholder is now
                // stored as %7B…%7D, and the Replace calls must search for that escaped form.
                // EscapeDataString encodes reserved and unsafe characters in the value, so an
                // owner "my org" is inserted as my%20org.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // The archive value is inserted as one escaped segment. master.zip keeps its dot
                // because a dot is an unreserved character, while a slash inside a ref name
                // becomes %2F.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Barchive%7D", Uri.EscapeDataString(archive.ToString()));
                // Starts an empty query collection. The query credentials below write into it, and
                // its ToString produces the URL-encoded query text that is copied into the
                // builder.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



                // Records every credential fetched for this request, whether it goes into a
                // header, the query or the basic header, so that all of them can be handled
                // together if the server replies 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Each provider call is awaited with the caller's cancellation token, so
                // cancelling during credential lookup stops the request before anything is sent,
                // and the catch reports the cancellation.
                var apiKeyLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTP);

                // Header credentials are written onto the request message itself, so their
                // position relative to setting RequestUri does not matter.
                apiKeyLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorization);

                apiKeyLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudo);

                apiKeyLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);


                // From here on the credentials are placed in the query. UseInQuery receives the
                // builder and the shared collection, and the builder's Query is rebuilt from the
                // whole collection after each call.
                var apiKeyLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAccess_token);

                apiKeyLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Assigning Query replaces the builder's query instead of appending to it. Because
                // the collection keeps accumulating, the last assignment still carries every pair
                // that any of the query credentials added.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoQuery);

                apiKeyLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarToken);

                apiKeyLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // UriBuilder.Uri creates a new Uri from the builder's current state, so RequestUri
                // must be set after the last query credential. A pair added to the collection
                // after this line would never reach the server.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic credential is fetched with an empty name and applied as a header. That
                // is why it can come after RequestUri is set without being lost.
                var BasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(BasicTokenLocalVar);
                BasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                // No Accept header is added for the archive request. The other three request
                // methods in this file each offer application/json.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // Captured in UTC just before sending. The After hook logs DownloadedAt minus this
                // value, in seconds, as the request's duration.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // HttpClient.SendAsync completes normally for any HTTP status, so a 404 or 500
                // reply still produces a response object below. The catch sees only exceptions,
                // for example from validation, credential lookup, sending, reading the body or the
                // hooks.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read in full as text, and that text is what the response
                    // constructor receives as its content.
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The archive is binary, so its bytes are kept too: read as text, they would be lost.
                    var responseBytesLocalVar = await httpResponseMessageLocalVar.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

                    // The response object receives the route template rather than the filled-in
                    // path, together with the serializer options shared by all calls. ContentBytes
                    // is set by the object initializer, so it is assigned only after the
                    // constructor has finished.
                    RepositoryApi.RepoGetArchiveApiResponse repoGetArchiveApiResponseLocalVar = new RepositoryApi.RepoGetArchiveApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetArchiveApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/archive/{archive}", requestedAtLocalVar, _jsonSerializerOptions) { ContentBytes = responseBytesLocalVar };

                    // The default hook runs first and the Events subscribers second. Both run for
                    // every status code and before the rate-limit check.
                    AfterRepoGetArchiveDefaultImplementation(repoGetArchiveApiResponseLocalVar, owner, repo, archive);

                    Events.ExecuteOnRepoGetArchive(repoGetArchiveApiResponseLocalVar);

                    // Only a 429 status triggers this. Every other status, including other errors,
                    // is returned to the caller unchanged.
                    if (repoGetArchiveApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // BeginRateLimit is called on each of the seven credentials fetched above:
                        // three header keys, three query keys and the basic credential.
                        foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // A 429 reply is returned, not thrown, so callers must check StatusCode
                    // themselves.
                    return repoGetArchiveApiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // The hook receives both the route template and the concrete path built so far, so the
            // log can show which substituted URL failed.
            OnErrorRepoGetArchiveDefaultImplementation(e, "/repos/{owner}/{repo}/archive/{archive}", uriBuilderLocalVar.Path, owner, repo, archive);
            Events.ExecuteOnErrorRepoGetArchive(e);
            // The bare throw rethrows the original exception with its stack trace intact, so
            // OrDefault wrappers and other callers see the original exception type.
            throw;
        }
    }
    /// <summary>
    /// Checks only for null, so empty strings pass. An empty owner produces a path with an empty
    /// segment, such as /repos//name/assignees.
    /// </summary>
    private void ValidateRepoGetAssignees(string owner, string repo)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Called after every reply, before Events subscribers run. It logs at information level the
    /// elapsed seconds, DownloadedAt minus RequestedAt, along with the status code and the response
    /// Path.
    /// </summary>
    private void AfterRepoGetAssigneesDefaultImplementation(IRepoGetAssigneesApiResponse apiResponseLocalVar, string owner, string repo)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Called from the catch before the error event and the rethrow. The exception is therefore
    /// logged even when an OrDefault wrapper later swallows it.
    /// </summary>
    private void OnErrorRepoGetAssigneesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }
    /// <summary>
    /// Returns the response of <see cref="RepoGetAssigneesAsync"/>, or null if an error occurred.
    /// </summary>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>A Task containing <see cref="IRepoGetAssigneesApiResponse"/></returns>
    public async Task<IRepoGetAssigneesApiResponse?> RepoGetAssigneesOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from RepoGetAssigneesAsync becomes a null result, including
        // ArgumentNullException from validation and OperationCanceledException after cancellation.
        // By then the inner method has already logged it and raised the error event. Error HTTP
        // statuses still return a response object, not null.
        try
        {
            return await RepoGetAssigneesAsync(owner, repo, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Return all users that have write access and can be assigned to issues
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IRepoGetAssigneesApiResponse</returns>
    public async System.Threading.Tasks.Task<IRepoGetAssigneesApiResponse> RepoGetAssigneesAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the same reason as in the archive call: the catch reports
        // uriBuilderLocalVar.Path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Null owner or repo throws here, inside the try, so it passes through the error hook
            // and the error event before reaching the caller.
            ValidateRepoGetAssignees(owner, repo);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/repos/{owner}/{repo}/assignees" : (HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/assignees"));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                // Replacing %7Brepo%7D only works because Path was re-escaped when it was last
                // assigned. A value such as "my repo" is inserted as my%20repo.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // This endpoint has no query parameters of its own, so the collection holds only
                // what the query credentials add.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



                // The same seven credentials are fetched in the same order as in the other request
                // methods, and all of them are recorded here for the 429 handling.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                var apiKeyLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTP);

                apiKeyLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorization);

                apiKeyLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudo);

                apiKeyLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAccess_token);

                apiKeyLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is rebuilt from the whole collection each time, so it always reflects
                // every pair added so far.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoQuery);

                apiKeyLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarToken);

                apiKeyLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after the third query credential, so every query pair is already included in
                // this Uri.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var BasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(BasicTokenLocalVar);
                BasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // ClientUtils.SelectHeaderAccept chooses from the offered media types. When it
                // returns null, no Accept header is added and the request is still sent.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));



                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // Requested-at time in UTC, taken after all credentials are resolved, so
                // credential lookup is not counted in the logged duration.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Disposing the response at the end of this block happens after the response
                // object has been built and the hooks have run.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body text and the shared serializer options go to the response object
                    // together with the route template.
                    RepositoryApi.RepoGetAssigneesApiResponse repoGetAssigneesApiResponseLocalVar = new RepositoryApi.RepoGetAssigneesApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetAssigneesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/assignees", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetAssigneesDefaultImplementation(repoGetAssigneesApiResponseLocalVar, owner, repo);

                    Events.ExecuteOnRepoGetAssignees(repoGetAssigneesApiResponseLocalVar);

                    // Every credential used for this request has BeginRateLimit called on it when
                    // the status is 429.
                    if (repoGetAssigneesApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Returned for any status code. Callers inspect StatusCode instead of catching
                    // an exception.
                    return repoGetAssigneesApiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Reports the route template and the concrete path; the error event is raised after
            // logging, and the exception is then rethrown.
            OnErrorRepoGetAssigneesDefaultImplementation(e, "/repos/{owner}/{repo}/assignees", uriBuilderLocalVar.Path, owner, repo);
            Events.ExecuteOnErrorRepoGetAssignees(e);
            throw;
        }
    }
    /// <summary>
    /// Null checks only. An empty branch gives /repos/{owner}/{repo}/branches/ with an empty last
    /// segment.
    /// </summary>
    private void ValidateRepoGetBranch(string owner, string repo, string branch)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (branch == null)
            throw new ArgumentNullException(nameof(branch));
    }

    /// <summary>
    /// Logs timing, status and Path once per reply, before the branch event is raised.
    /// </summary>
    private void AfterRepoGetBranchDefaultImplementation(IRepoGetBranchApiResponse apiResponseLocalVar, string owner, string repo, string branch)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with a fixed message. The error event and the rethrow follow in the
    /// caller's catch.
    /// </summary>
    private void OnErrorRepoGetBranchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string branch)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }
    /// <summary>
    /// Returns the response of <see cref="RepoGetBranchAsync"/>, or null if an error occurred.
    /// </summary>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="branch">name of the branch</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>A Task containing <see cref="IRepoGetBranchApiResponse"/></returns>
    public async Task<IRepoGetBranchApiResponse?> RepoGetBranchOrDefaultAsync(string owner, string repo, string branch, System.Threading.CancellationToken cancellationToken = default)
    {
        // Converts every exception from RepoGetBranchAsync into null, after the inner call has
        // logged it and raised its error event. A 404 for an unknown branch still comes back as a
        // response object.
        try
        {
            return await RepoGetBranchAsync(owner, repo, branch, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Retrieve a specific branch from a repository, including its effective branch protection
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="branch">name of the branch</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IRepoGetBranchApiResponse</returns>
    public async System.Threading.Tasks.Task<IRepoGetBranchApiResponse> RepoGetBranchAsync(string owner, string repo, string branch, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try so its Path is available to the error hook in the catch.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // ArgumentNullException for owner, repo or branch is raised inside the try and flows
            // through the same error handling as a network failure.
            ValidateRepoGetBranch(owner, repo, branch);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/repos/{owner}/{repo}/branches/{branch}" : (HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branches/{branch}"));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // A branch name such as feature/x is escaped to feature%2Fx, so the slash does not
                // split the name into two path segments.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bbranch%7D", Uri.EscapeDataString(branch.ToString()));
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



                // Credentials are collected for the 429 handling. A provider that throws stops the
                // request before anything is sent.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                var apiKeyLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTP);

                apiKeyLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorization);

                apiKeyLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudo);

                apiKeyLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAccess_token);

                apiKeyLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoQuery);

                apiKeyLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarToken);

                apiKeyLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // This is the last query credential. The assignment leaves Query holding every
                // pair from all three.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set only after all query credentials are in place.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var BasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(BasicTokenLocalVar);
                BasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // The branch endpoint asks for JSON when SelectHeaderAccept returns a value, and
                // sends no Accept header when it returns null.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));



                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Cancellation through the token during the send surfaces as an exception in the
                // catch, not as a response.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response keeps the route template
                    // /repos/{owner}/{repo}/branches/{branch} rather than the substituted path.
                    RepositoryApi.RepoGetBranchApiResponse repoGetBranchApiResponseLocalVar = new RepositoryApi.RepoGetBranchApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetBranchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branches/{branch}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetBranchDefaultImplementation(repoGetBranchApiResponseLocalVar, owner, repo, branch);

                    // Subscribers run after the default logging hook, for every status code.
                    Events.ExecuteOnRepoGetBranch(repoGetBranchApiResponseLocalVar);

                    // On 429, each of the seven credentials gets BeginRateLimit, whichever ones
                    // actually wrote something into the request.
                    if (repoGetBranchApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    return repoGetBranchApiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Passes the route template, the concrete path and the arguments to the hook, then
            // raises the error event and rethrows.
            OnErrorRepoGetBranchDefaultImplementation(e, "/repos/{owner}/{repo}/branches/{branch}", uriBuilderLocalVar.Path, owner, repo, branch);
            Events.ExecuteOnErrorRepoGetBranch(e);
            throw;
        }
    }
    /// <summary>
    /// Checks the three route arguments for null only; empty strings are accepted as path segments.
    /// </summary>
    private void ValidateRepoGetBranchProtection(string owner, string repo, string name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (name == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// Logs elapsed seconds, status code and Path for each branch protection reply before
    /// subscribers are notified.
    /// </summary>
    private void AfterRepoGetBranchProtectionDefaultImplementation(IRepoGetBranchProtectionApiResponse apiResponseLocalVar, string owner, string repo, string name)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Records the exception in the log before the error event is raised and the exception is
    /// rethrown.
    /// </summary>
    private void OnErrorRepoGetBranchProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string name)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }
    /// <summary>
    /// Returns the response of <see cref="RepoGetBranchProtectionAsync"/>, or null if an error occurred.
    /// </summary>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="name">name of protected branch</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>A Task containing <see cref="IRepoGetBranchProtectionApiResponse"/></returns>
    public async Task<IRepoGetBranchProtectionApiResponse?> RepoGetBranchProtectionOrDefaultAsync(string owner, string repo, string name, System.Threading.CancellationToken cancellationToken = default)
    {
        // Returns null for any exception from RepoGetBranchProtectionAsync, including cancellation
        // and null arguments. Error statuses still produce a response object.
        try
        {
            return await RepoGetBranchProtectionAsync(owner, repo, name, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Get a specific branch protection for the repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="name">name of protected branch</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IRepoGetBranchProtectionApiResponse</returns>
    public async System.Threading.Tasks.Task<IRepoGetBranchProtectionApiResponse> RepoGetBranchProtectionAsync(string owner, string repo, string name, System.Threading.CancellationToken cancellationToken = default)
    {
        // Outside the try so the catch block can reach Path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation failure is logged, raised as an error event and rethrown, just like a
            // send failure.
            ValidateRepoGetBranchProtection(owner, repo, name);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same base-path rule: a root BaseAddress uses
                // /repos/{owner}/{repo}/branch_protections/{name} as is, and any other path is
                // prefixed to it.
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/repos/{owner}/{repo}/branch_protections/{name}" : (HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections/{name}"));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // The rule name is escaped as one segment, so a pattern containing a slash or a
                // space is percent-encoded instead of changing the route.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString(name.ToString()));
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



                // The list gathers all seven credentials so they can be rate-limited together
                // after a 429 reply.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                var apiKeyLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarX_MIVAZA_OTP);

                apiKeyLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAuthorization);

                apiKeyLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);


                var apiKeyLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudo);

                apiKeyLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);


                // Query credentials start here. Each one writes into the shared collection, and
                // the builder's Query is reassigned from it afterwards.
                var apiKeyLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarAccess_token);

                apiKeyLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarSudoQuery);

                apiKeyLocalVarSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                var apiKeyLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyLocalVarToken);

                apiKeyLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The Uri is taken after all three query credentials, so it carries all of their
                // pairs.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var BasicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(BasicTokenLocalVar);
                // The basic credential only adds a header, so it does not need to come before
                // RequestUri is set.
                BasicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // Offers application/json. Nothing is added if the selection returns null.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));



                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // UTC start time for the logged duration, recorded after credential lookup.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // Error statuses return normally from SendAsync; only thrown exceptions go to the
                // catch.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built from the body text, the route template and the shared serializer
                    // options before the hooks run.
                    RepositoryApi.RepoGetBranchProtectionApiResponse repoGetBranchProtectionApiResponseLocalVar = new RepositoryApi.RepoGetBranchProtectionApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetBranchProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branch_protections/{name}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetBranchProtectionDefaultImplementation(repoGetBranchProtectionApiResponseLocalVar, owner, repo, name);

                    Events.ExecuteOnRepoGetBranchProtection(repoGetBranchProtectionApiResponseLocalVar);

                    // Only 429 starts rate limiting; any other status is passed back unchanged.
                    if (repoGetBranchProtectionApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        {
                            tokenBaseLocalVar.BeginRateLimit();
                        }
                    }

                    // Returned for every status code; the caller checks StatusCode.
                    return repoGetBranchProtectionApiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // The hook gets both the template and the concrete path so a failed URL can be
            // identified in the log.
            OnErrorRepoGetBranchProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections/{name}", uriBuilderLocalVar.Path, owner, repo, name);
            Events.ExecuteOnErrorRepoGetBranchProtection(e);
            // Rethrows without resetting the stack trace, which lets the OrDefault wrapper catch
            // the original exception.
            throw;
        }
    }
    /// <summary>
    /// Takes the numeric id. Like the other After hooks, it logs elapsed seconds, status code and
    /// Path at information level.
    /// </summary>
    private void AfterRepoGetByIDDefaultImplementation(IRepoGetByIDApiResponse apiResponseLocalVar, long id)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs the exception with the same fixed message the other OnError hooks use.
    /// </summary>
    private void OnErrorRepoGetByIDDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }
    /// <summary>
    /// Returns the response of <see cref="RepoGetByIDAsync"/>, or null if an error occurred.
    /// </summary>
    /// <param name="id">id of the repo to get</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>A Task containing <see cref="IRepoGetByIDApiResponse"/></returns>
    public async Task<IRepoGetByIDApiResponse?> RepoGetByIDOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from RepoGetByIDAsync is swallowed and the wrapper returns null, so
        // callers must treat null as "failed" and read the log for the cause.
        try
        {
            return await RepoGetByIDAsync(id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
