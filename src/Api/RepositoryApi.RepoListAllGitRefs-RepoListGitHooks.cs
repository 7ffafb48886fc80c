/*
 * Sends authenticated GET requests for a repository's git refs, branch protections, branches and
 * collaborators, and holds the null checks and logging hooks those requests use. Each send method
 * runs the same pipeline: validate owner and repo, build the URI from the HttpClient base address,
 * attach credentials from the API key and basic token providers, send, wrap the reply in a typed
 * response, log it and raise the success event. A failure at any of those steps is logged, raised
 * as an error event and rethrown, while the OrDefault variants turn any exception into null. All
 * methods share the class's HttpClient, token providers, logger factory, event hub and JSON
 * options. On a 429 reply, every token used by that request is marked as rate limited.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Get the git ref information in a repository.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of the API response</returns>
        
        public async Task<IRepoListAllGitRefsApiResponse> RepoListAllGitRefsAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so the catch handler can report whatever path had
            // been built when the failure happened; a fresh UriBuilder starts with the path "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs inside the try, so an ArgumentNullException for a null owner or repo also
                // goes through the error logging and error event before it is rethrown.
                ValidateRepoListAllGitRefs(owner, repo);
        
                // The request message is disposed when this block ends, which happens after the
                // typed response has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
        
                    // Only scheme, host and port are copied from the base address; the path and
                    // query are built separately below so the endpoint can be appended to any base
                    // path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/refs" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/refs";
                    // UriBuilder percent-encodes the braces when Path is assigned, so the
                    // placeholder is searched for in its encoded form "%7Bowner%7D". The value is
                    // escaped with EscapeDataString so that a slash or space inside a name cannot
                    // split or break the path segment; owner "acme" gives
                    // "/repos/acme/%7Brepo%7D/git/refs".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    // Same substitution for the repo segment: with repo "tools" the path becomes
                    // "/repos/acme/tools/git/refs".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
        
                    // Parsing an empty string yields an empty, writable collection whose ToString
                    // produces a URL-encoded "name=value&name=value" string; the query tokens
                    // below add to it.
                    NameValueCollection localVarRequestOptionsQueryParameters = HttpUtility.ParseQueryString(string.Empty);

                    // Collects every token attached to this request, so that a 429 reply can put
                    // all of them into rate-limit mode together.
                    List<TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                    
                    // Each key is fetched from the provider by name, honouring the cancellation
                    // token. The first three keys are placed in request headers and do not touch
                    // the URI.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // From here the keys go into the query string instead of headers, so they are
                    // given the builder and the shared parameter collection.
                    ApiKeyToken apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    // The collection is re-serialised into the builder after each query token, so
                    // the builder's query reflects whatever that token put into the collection
                    // before the next one is applied.
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    // This lower-case "sudo" key is fetched separately from the "Sudo" header key
                    // above and goes into the query.
                    ApiKeyToken apiKeyTokenSudo2 = await ApiKeyProvider.GetAsync("sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo2);
                    apiKeyTokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    // The URI is fixed only after every query token has been applied; reading
                    // uriBuilderLocalVar.Uri earlier would leave their parameters out of the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is applied after the URI is fixed, which is safe
                    // because it only writes a header.
                    BasicToken authentication = await BasicTokenProvider.GetAsync("" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(authentication);
                    authentication.UseInHeader(httpRequestMessageLocalVar, "");
                    // An Accept header is added only when SelectHeaderAccept returns a value for
                    // the offered JSON type; otherwise the request goes without one.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));               

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC immediately before sending; the logging hook subtracts it from
                    // the response's DownloadedAt to report how long the call took.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
        
                    // Cancellation also applies to the send. The response message is disposed when
                    // this block ends, so nothing may read from it after the method returns.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The body is read fully into a string here because both messages are
                        // disposed once the method returns; the typed response works from this
                        // string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // It receives the path template rather than the filled path, along with
                        // the shared JSON options it may use to deserialize the body.
                        var apiResponseLocalVar = new RepoListAllGitRefsApiResponse(LoggerFactory.CreateLogger<RepoListAllGitRefsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/refs", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging runs before any event handler, so the timing line is written
                        // even if a handler later throws into the catch block.
                        AfterRepoListAllGitRefsDefaultImplementation(apiResponseLocalVar, owner, repo);

                        // Subscribers see every completed response, whatever its status code; only
                        // exceptions take the error path.
                        Events.ExecuteOnRepoListAllGitRefs(apiResponseLocalVar);

                        // The only status code this method acts on. A 429 marks every token used
                        // by this request, including the header, query and basic tokens.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var item in tokenBaseLocalVars)
                                item.BeginRateLimit();
                        }
                        
                        // Returned for any status code, including 4xx and 5xx; callers must check
                        // the status on the response themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs with both the template and the path built so far. If validation threw, that
                // path is still the builder's default "/". Because an error event handler raising
                // an exception would replace the original one, it runs after the log.
                OnErrorRepoListAllGitRefsDefaultImplementation(e, "/repos/{owner}/{repo}/git/refs", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListAllGitRefs(e);
                // A bare throw rethrows the original exception with its stack trace, after the
                // logging and the event have run.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; an empty owner or repo passes and produces an empty path segment
        /// such as "/repos//tools/branch_protections".
        /// </summary>
        private void ValidateRepoListBranchProtection(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
        }
        
        /// <summary>
        /// Logs the elapsed seconds left-aligned in a nine-character column, then the status code
        /// and path. For example, 0.25 seconds and OK give "0.25      | OK | " followed by the
        /// path. Owner and repo are accepted but not logged.
        /// </summary>
        private void AfterRepoListBranchProtectionDefaultImplementation(IRepoListBranchProtectionApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception at error level with a fixed message; the path and argument values
        /// passed in are not included in the entry.
        /// </summary>
        private void OnErrorRepoListBranchProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List branch protections for a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;BranchProtection&gt;</returns>
        public async Task<IRepoListBranchProtectionApiResponse?> RepoListBranchProtectionOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant, so validation, logging and the error event all
            // still happen before the exception is caught here.
            try
            {
                return await RepoListBranchProtectionAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including cancellation and a null owner or repo, becomes null, so
                // callers cannot tell the kind of failure from the return value alone.
                return null;
            }
        }

        /// <summary>
        /// List branch protections for a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;BranchProtection&gt;</returns>
        public async Task<IRepoListBranchProtectionApiResponse> RepoListBranchProtectionAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch handler can pass the partly built path to the
            // error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null owner or repo throws inside the try and is logged and raised as an error
                // event before it is rethrown.
                ValidateRepoListBranchProtection(owner, repo);
        
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
        
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branch_protections" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections";
                    // The brace placeholders appear in encoded form after the Path assignment,
                    // which is why the search strings are "%7B...%7D"; the inserted values are
                    // data-escaped.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
        
                    // Starts empty because this endpoint has no query parameters of its own; only
                    // the query tokens below fill it.
                    NameValueCollection localVarRequestOptionsQueryParameters = HttpUtility.ParseQueryString(string.Empty);

                    // Every token attached below is kept here so that all of them can be rate
                    // limited together on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                    
                    // The first three keys are written as headers.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys go into the query string, and the builder's query is
                    // refreshed after each so the final URI carries all of them.
                    ApiKeyToken apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenSudo2 = await ApiKeyProvider.GetAsync("sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo2);
                    apiKeyTokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    // Set only after the last query token; the basic credential that follows only
                    // touches headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken authentication = await BasicTokenProvider.GetAsync("" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(authentication);
                    authentication.UseInHeader(httpRequestMessageLocalVar, "");
                    // An Accept header is added only when a value is selected for the offered JSON
                    // type.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));               

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // This UTC timestamp is the start point for the duration that the logging hook
                    // reports.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
        
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The body is buffered as a string before the response message is disposed
                        // at the end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The typed response gets the path template, the request, the response,
                        // the buffered body and the shared JSON options.
                        var apiResponseLocalVar = new RepoListBranchProtectionApiResponse(LoggerFactory.CreateLogger<RepoListBranchProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branch_protections", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logs the timing line before event handlers run.
                        AfterRepoListBranchProtectionDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListBranchProtection(apiResponseLocalVar);

                        // Any status other than 429 passes through without further handling here.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var item in tokenBaseLocalVars)
                                item.BeginRateLimit();
                        }
                        
                        // Returned whatever the status code; a failed call surfaces only through
                        // the response's StatusCode.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // If validation failed, the path reported here is the builder's default "/".
                OnErrorRepoListBranchProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListBranchProtection(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects only null values; empty strings pass and yield an empty path segment.
        /// </summary>
        private void ValidateRepoListBranches(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
        }
        
        /// <summary>
        /// Writes the elapsed seconds, status and path. The page and limit values are accepted but
        /// not part of the log line.
        /// </summary>
        private void AfterRepoListBranchesDefaultImplementation(IRepoListBranchesApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception and a fixed message; none of the request arguments appear in it.
        /// </summary>
        private void OnErrorRepoListBranchesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repository&#x27;s branches
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Branch&gt;</returns>
        public async Task<IRepoListBranchesApiResponse?> RepoListBranchesOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Forwards page and limit unchanged, so an unset Option stays unset and adds no query
            // parameter.
            try
            {
                return await RepoListBranchesAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every failure, including cancellation, is turned into null after the inner
                // method has logged it and raised its error event.
                return null;
            }
        }

        /// <summary>
        /// List a repository&#x27;s branches
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Branch&gt;</returns>
        public async Task<IRepoListBranchesApiResponse> RepoListBranchesAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so that its path is still available when reporting an error.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoListBranches(owner, repo);
        
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
        
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branches" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branches";
                    // Replaces the encoded owner placeholder with the escaped owner value; owner
                    // "acme" and repo "tools" give "/repos/acme/tools/branches".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
        
                    NameValueCollection localVarRequestOptionsQueryParameters = HttpUtility.ParseQueryString(string.Empty);
                    // Only parameters that are set are sent. With page 2 and limit 50 the query
                    // becomes "page=2&limit=50"; with neither set, no query is written until the
                    // tokens add one.
                    if (page.IsSet)
                        localVarRequestOptionsQueryParameters["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        localVarRequestOptionsQueryParameters["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is written once for page and limit before the tokens run; the
                    // query tokens then add to the same collection, so their parameters follow
                    // these.
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();

                    // Holds every token used by this request so that a 429 can rate-limit all of
                    // them.
                    List<TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                    
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // Query-string keys are added after page and limit, and the builder is
                    // refreshed after each so none of them is lost.
                    ApiKeyToken apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenSudo2 = await ApiKeyProvider.GetAsync("sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo2);
                    apiKeyTokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    // The final URI combines the path, page and limit, and all query tokens; it is
                    // read only after the last of them has been applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken authentication = await BasicTokenProvider.GetAsync("" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(authentication);
                    authentication.UseInHeader(httpRequestMessageLocalVar, "");
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));               

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time for the duration that the logging hook reports.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
        
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The body is buffered before disposal because the typed response outlives
                        // both messages.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var apiResponseLocalVar = new RepoListBranchesApiResponse(LoggerFactory.CreateLogger<RepoListBranchesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branches", requestedAtLocalVar, _jsonSerializerOptions);
                        // Page and limit are passed to the hook exactly as received, whether or
                        // not they were set.
                        AfterRepoListBranchesDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoListBranches(apiResponseLocalVar);

                        // A 429 puts every token in the list into rate-limit mode, not only the
                        // one that might have triggered it.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var item in tokenBaseLocalVars)
                                item.BeginRateLimit();
                        }
                        
                        // No status other than 429 is checked; callers inspect the response for
                        // failures.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template, the built path and the original page and
                // limit values before the exception is rethrown.
                OnErrorRepoListBranchesDefaultImplementation(e, "/repos/{owner}/{repo}/branches", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListBranches(e);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; an empty owner or repo produces an empty path segment.
        /// </summary>
        private void ValidateRepoListCollaborators(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
        }
        
        /// <summary>
        /// Logs the seconds between RequestedAt and DownloadedAt, padded to nine characters, then
        /// the status and path; the paging values are not logged.
        /// </summary>
        private void AfterRepoListCollaboratorsDefaultImplementation(IRepoListCollaboratorsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Records the exception with a fixed message; none of the request details are included.
        /// </summary>
        private void OnErrorRepoListCollaboratorsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repository&#x27;s collaborators
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;User&gt;</returns>
        public async Task<IRepoListCollaboratorsApiResponse?> RepoListCollaboratorsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The throwing variant still logs and raises its error event before this catch turns
            // the failure into null.
            try
            {
                return await RepoListCollaboratorsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Cancellation, validation failures and network errors all end up as the same null
                // result.
                return null;
            }
        }

        /// <summary>
        /// List a repository&#x27;s collaborators
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;User&gt;</returns>
        public async Task<IRepoListCollaboratorsApiResponse> RepoListCollaboratorsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can report the path as far as it was built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoListCollaborators(owner, repo);
        
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
        
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/collaborators" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/collaborators";
                    // The placeholders are matched in percent-encoded form, and the inserted
                    // values are data-escaped.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
        
                    NameValueCollection localVarRequestOptionsQueryParameters = HttpUtility.ParseQueryString(string.Empty);
                    // Page and limit are added only when set; page 1 without a limit gives
                    // "page=1".
                    if (page.IsSet)
                        localVarRequestOptionsQueryParameters["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        localVarRequestOptionsQueryParameters["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is written here and then rewritten after each query token, so it
                    // keeps these parameters as the tokens add theirs.
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();

                    // Every token used for this request is collected for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                    
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenSudo2 = await ApiKeyProvider.GetAsync("sudo" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo2);
                    apiKeyTokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, localVarRequestOptionsQueryParameters);
                    uriBuilderLocalVar.Query = localVarRequestOptionsQueryParameters.ToString();
        
                    // The URI is read only after the last query token, so every query credential
                    // is included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken authentication = await BasicTokenProvider.GetAsync("" ,cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(authentication);
                    authentication.UseInHeader(httpRequestMessageLocalVar, "");
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));               

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending, for the timing line.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
        
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The body is read into memory before the messages are disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var apiResponseLocalVar = new RepoListCollaboratorsApiResponse(LoggerFactory.CreateLogger<RepoListCollaboratorsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/collaborators", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging happens before the success event, so it is recorded even if a
                        // handler throws.
                        AfterRepoListCollaboratorsDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoListCollaborators(apiResponseLocalVar);

                        // On a 429, all collected tokens begin rate limiting.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var item in tokenBaseLocalVars)
                                item.BeginRateLimit();
                        }
                        
                        // Any status code is returned as a response rather than thrown.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template, the partial path and the arguments, then raises the error
                // event and rethrows.
                OnErrorRepoListCollaboratorsDefaultImplementation(e, "/repos/{owner}/{repo}/collaborators", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListCollaborators(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo with ArgumentNullException; empty strings are accepted.
        /// </summary>
        private void ValidateRepoListGitHooks(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
        }
    }
}
