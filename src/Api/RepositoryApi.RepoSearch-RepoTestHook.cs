/*
 * Sends three kinds of repository requests over the shared HttpClient and wraps each reply in a
 * typed response object: a repository search, a signing-key download and a pull-review submission.
 * Each public Async method checks its arguments and builds the URI from HttpClient.BaseAddress
 * plus an endpoint template. It then attaches credentials from ApiKeyProvider and
 * BasicTokenProvider as headers or query parameters and sends the request. After the reply it runs
 * a logging hook and then an Events callback before returning the response. On a 429 reply every
 * token used for that request is told to begin its rate limit. Failures are logged, reported
 * through Events and rethrown, while each OrDefaultAsync wrapper turns any exception into a null
 * result.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Error hook for the search request. RepoSearchAsync calls it from its catch block, before
        /// the Events error notification and the rethrow. It logs the exception with a fixed
        /// message and does not use the path or filter arguments it receives.
        /// </summary>
        private void OnErrorRepoSearchDefaultImplementation(
            Exception exception,
            string pathFormatLocalVar,
            string pathLocalVar,
            Option<string> q,
            Option<bool> topic,
            Option<bool> includeDesc,
            Option<long> uid,
            Option<long> priorityOwnerId,
            Option<long> teamId,
            Option<long> starredBy,
            Option<bool> varPrivate,
            Option<bool> isPrivate,
            Option<bool> template,
            Option<bool> archived,
            Option<string> mode,
            Option<bool> exclusive,
            Option<string> sort,
            Option<string> order,
            Option<int> page,
            Option<int> limit
            )
        {
           Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Searches for repositories
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="topic">Limit search to repositories with keyword as topic (optional)</param>
        /// <param name="includeDesc">include search of keyword within repository description (optional)</param>
        /// <param name="uid">Search only for repos that the user with the given id owns or contributes to (optional)</param>
        /// <param name="priorityOwnerId">Repo owner to prioritize in the results (optional)</param>
        /// <param name="teamId">Search only for repos that belong to the given team id (optional)</param>
        /// <param name="starredBy">Search only for repos that the user with the given id has starred (optional)</param>
        /// <param name="varPrivate">Include private repositories this user has access to (defaults to true) (optional)</param>
        /// <param name="isPrivate">Show only pubic, private or all repositories (defaults to all) (optional)</param>
        /// <param name="template">Include template repositories this user has access to (defaults to true) (optional)</param>
        /// <param name="archived">Show only archived, non-archived or all repositories (defaults to all) (optional)</param>
        /// <param name="mode">Type of repository to search for. Supported values are \&quot;fork\&quot;, \&quot;source\&quot;, \&quot;mirror\&quot; and \&quot;collaborative\&quot; (optional)</param>
        /// <param name="exclusive">If &#x60;uid&#x60; is given, search only for repos that the user owns (optional)</param>
        /// <param name="sort">Sort repos by attribute. Supported values are \&quot;alpha\&quot;, \&quot;created\&quot;, \&quot;updated\&quot;, \&quot;size\&quot;, and \&quot;id\&quot;. Default is \&quot;alpha\&quot; (optional)</param>
        /// <param name="order">Sort order, either \&quot;asc\&quot; (ascending) or \&quot;desc\&quot; (descending). Default is \&quot;asc\&quot;, ignored if \&quot;sort\&quot; is not specified. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSearchApiResponse</returns>
        public async Task<IRepoSearchApiResponse?> RepoSearchOrDefaultAsync(Option<string> q = default, Option<bool> topic = default, Option<bool> includeDesc = default, Option<long> uid = default, Option<long> priorityOwnerId = default, Option<long> teamId = default, Option<long> starredBy = default, Option<bool> varPrivate = default, Option<bool> isPrivate = default, Option<bool> template = default, Option<bool> archived = default, Option<string> mode = default, Option<bool> exclusive = default, Option<string> sort = default, Option<string> order = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from RepoSearchAsync is swallowed here, including argument validation
            // failures, transport errors and cancellation. RepoSearchAsync itself never returns
            // null, so a null result from this wrapper always means an exception occurred.
            try
            {
                // The call is awaited inside the try rather than returned as a task, so faults
                // raised during the asynchronous send are caught here too and not only synchronous
                // ones.
                return await RepoSearchAsync(q, topic, includeDesc, uid, priorityOwnerId, teamId, starredBy, varPrivate, isPrivate, template, archived, mode, exclusive, sort, order, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                // default for this nullable interface type is null. By the time this line runs,
                // RepoSearchAsync has already logged the exception and raised the error event.
                return default;
            }
        }
        /// <summary>
        /// Searches for repositories
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="topic">Limit search to repositories with keyword as topic (optional)</param>
        /// <param name="includeDesc">include search of keyword within repository description (optional)</param>
        /// <param name="uid">Search only for repos that the user with the given id owns or contributes to (optional)</param>
        /// <param name="priorityOwnerId">Repo owner to prioritize in the results (optional)</param>
        /// <param name="teamId">Search only for repos that belong to the given team id (optional)</param>
        /// <param name="starredBy">Search only for repos that the user with the given id has starred (optional)</param>
        /// <param name="varPrivate">Include private repositories this user has access to (defaults to true) (optional)</param>
        /// <param name="isPrivate">Show only pubic, private or all repositories (defaults to all) (optional)</param>
        /// <param name="template">Include template repositories this user has access to (defaults to true) (optional)</param>
        /// <param name="archived">Show only archived, non-archived or all repositories (defaults to all) (optional)</param>
        /// <param name="mode">Type of repository to search for. Supported values are \&quot;fork\&quot;, \&quot;source\&quot;, \&quot;mirror\&quot; and \&quot;collaborative\&quot; (optional)</param>
        /// <param name="exclusive">If &#x60;uid&#x60; is given, search only for repos that the user owns (optional)</param>
        /// <param name="sort">Sort repos by attribute. Supported values are \&quot;alpha\&quot;, \&quot;created\&quot;, \&quot;updated\&quot;, \&quot;size\&quot;, and \&quot;id\&quot;. Default is \&quot;alpha\&quot; (optional)</param>
        /// <param name="order">Sort order, either \&quot;asc\&quot; (ascending) or \&quot;desc\&quot; (descending). Default is \&quot;asc\&quot;, ignored if \&quot;sort\&quot; is not specified. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSearchApiResponse</returns>
        public async Task<IRepoSearchApiResponse?> RepoSearchAsync(Option<string> q = default, Option<bool> topic = default, Option<bool> includeDesc = default, Option<long> uid = default, Option<long> priorityOwnerId = default, Option<long> teamId = default, Option<long> starredBy = default, Option<bool> varPrivate = default, Option<bool> isPrivate = default, Option<bool> template = default, Option<bool> archived = default, Option<string> mode = default, Option<bool> exclusive = default, Option<string> sort = default, Option<string> order = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created before the try so the catch block can pass uriBuilderLocalVar.Path to the
            // error hook. If validation throws first, the builder still holds its initial path
            // rather than the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
        
            try
            {
                // Validation runs inside the try, so an argument failure also passes through the
                // error hook and the Events error callback before it is rethrown.
                ValidateRepoSearch(q, mode, sort, order);
        
                // The request message is disposed when this block exits, whether the method
                // returns normally or SendAsync throws.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from HttpClient.BaseAddress. The client
                    // must therefore have a base address set; any exception raised here goes to
                    // the catch block like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/search" : HttpClient.BaseAddress.AbsolutePath + "/repos/search";
        
                    // HttpUtility.ParseQueryString on an empty string returns an empty collection
                    // whose ToString produces a URL-encoded query string. A plain
                    // NameValueCollection's ToString would not do this.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Each filter is added only when its Option is set, so unset arguments are
                    // left out of the query entirely. Each set value is turned into text by
                    // ClientUtils.ParameterToString before it is stored.
                    if (q.IsSet)
                    {
                        parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");
                    }
                    if (topic.IsSet)
                    {
                        parseQueryStringLocalVar["topic"] = ClientUtils.ParameterToString(topic.Value, "o");
                    }
                    if (includeDesc.IsSet)
                    {
                        parseQueryStringLocalVar["includeDesc"] = ClientUtils.ParameterToString(includeDesc.Value, "o");
                    }
                    if (uid.IsSet)
                    {
                        parseQueryStringLocalVar["uid"] = ClientUtils.ParameterToString(uid.Value, "o");
                    }
                    if (priorityOwnerId.IsSet)
                    {
                        // Query keys follow the server's names rather than the C# parameter names.
                        // priorityOwnerId is sent as priority_owner_id, teamId as team_id,
                        // varPrivate as private and isPrivate as is_private. starredBy and
                        // includeDesc keep their camel-case spelling.
                        parseQueryStringLocalVar["priority_owner_id"] = ClientUtils.ParameterToString(priorityOwnerId.Value, "o");
                    }
                    if (teamId.IsSet)
                    {
                        parseQueryStringLocalVar["team_id"] = ClientUtils.ParameterToString(teamId.Value, "o");
                    }
                    if (starredBy.IsSet)
                    {
                        parseQueryStringLocalVar["starredBy"] = ClientUtils.ParameterToString(starredBy.Value, "o");
                    }
                    if (varPrivate.IsSet)
                    {
                        parseQueryStringLocalVar["private"] = ClientUtils.ParameterToString(varPrivate.Value, "o");
                    }
                    if (isPrivate.IsSet)
                    {
                        parseQueryStringLocalVar["is_private"] = ClientUtils.ParameterToString(isPrivate.Value, "o");
                    }
                    if (template.IsSet)
                    {
                        parseQueryStringLocalVar["template"] = ClientUtils.ParameterToString(template.Value, "o");
                    }
                    if (archived.IsSet)
                    {
                        parseQueryStringLocalVar["archived"] = ClientUtils.ParameterToString(archived.Value, "o");
                    }
                    if (mode.IsSet)
                    {
                        parseQueryStringLocalVar["mode"] = ClientUtils.ParameterToString(mode.Value, "o");
                    }
                    if (exclusive.IsSet)
                    {
                        parseQueryStringLocalVar["exclusive"] = ClientUtils.ParameterToString(exclusive.Value, "o");
                    }
                    if (sort.IsSet)
                    {
                        parseQueryStringLocalVar["sort"] = ClientUtils.ParameterToString(sort.Value, "o");
                    }
                    if (order.IsSet)
                    {
                        parseQueryStringLocalVar["order"] = ClientUtils.ParameterToString(order.Value, "o");
                    }
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }
                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }
                    
                    // Writes the filters into the builder before any token is applied. The
                    // query-token steps below read and extend this same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
        
                    // Gathers every token fetched for this request, so all of them can be switched
                    // into rate-limit mode if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
        
                    // The first three tokens are fetched by name one after another and placed in
                    // request headers.
                    var tokenApiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken0);
                    tokenApiKeyToken0.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken1);
                    tokenApiKeyToken1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken2);
                    tokenApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens add their values to parseQueryStringLocalVar, which already
                    // holds the search filters. After each one, the builder's Query is rebuilt
                    // from the collection, so the final URI carries filters and credentials
                    // together.
                    var tokenApiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken3);
                    tokenApiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken4);
                    tokenApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken5);
                    tokenApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is assigned only here, after the last query token. Any query
                    // change made after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic-auth token is fetched with an empty name and applied only as a
                    // header, so setting it after RequestUri has no effect on the URI.
                    var tokenBasicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken0);
                    tokenBasicToken0.UseInHeader(httpRequestMessageLocalVar, "");
                    string[] accepts = [
                        "application/json"
                    ];
                    // SelectHeaderAccept picks from the listed media types. When it returns null,
                    // no Accept header is added.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar is not null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
        
                    // Taken just before sending and handed to the response object. The After hook
                    // logs DownloadedAt minus this value as the elapsed time in seconds.
                    var requestedAtLocalVar = System.DateTime.UtcNow;
        
                    // A cancelled token or transport failure throws out of SendAsync into the
                    // catch block, where it is logged, reported and rethrown.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response is still open,
                        // because the response message is disposed when this block exits. The
                        // wrapper receives the string together with both messages.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
        
                        RepositoryApi.RepoSearchApiResponse apiResponseLocalVar = new RepositoryApi.RepoSearchApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoSearchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/search", requestedAtLocalVar, _jsonSerializerOptions);
        
                        // The logging hook runs first and then the Events success callback. Both
                        // run for every status code, including errors and 429; only an exception
                        // skips them.
                        AfterRepoSearchDefaultImplementation(apiResponseLocalVar, q, topic, includeDesc, uid, priorityOwnerId, teamId, starredBy, varPrivate, isPrivate, template, archived, mode, exclusive, sort, order, page, limit);
                        Events.ExecuteOnRepoSearch(apiResponseLocalVar);

                        // On 429 Too Many Requests, every token gathered above is told to begin
                        // its rate limit. The response is still returned normally rather than
                        // thrown.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
        
                        // Non-success status codes are returned like successful ones. Checking the
                        // status is left to the caller through the response object.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Passes the path template and whatever path the builder had reached when the
                // failure happened, then raises the error event. The bare throw rethrows the
                // original exception with its stack trace intact.
                OnErrorRepoSearchDefaultImplementation(exceptionLocalVar, "/repos/search", uriBuilderLocalVar.Path, q, topic, includeDesc, uid, priorityOwnerId, teamId, starredBy, varPrivate, isPrivate, template, archived, mode, exclusive, sort, order, page, limit);
                Events.ExecuteOnErrorRepoSearch(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo before any URI work is done. Both values are substituted
        /// into the path through ToString, which needs a non-null value.
        /// </summary>
        private void ValidateRepoSigningKey(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        

        /// <summary>
        /// Logs the elapsed seconds, the status code and the path of a finished signing-key
        /// request. RepoSigningKeyAsync calls it before raising the Events success callback. The
        /// owner and repo arguments are not written to the log.
        /// </summary>
        private void AfterRepoSigningKeyDefaultImplementation(IRepoSigningKeyApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the signing-key request. It logs the exception with a fixed message; the
        /// path and name arguments are passed in but not used.
        /// </summary>
        private void OnErrorRepoSigningKeyDefaultImplementation(
            Exception exception,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo
            )
        {
           Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get signing-key.gpg for given repository 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSigningKeyApiResponse</returns>
        public async Task<IRepoSigningKeyApiResponse?> RepoSigningKeyOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same pattern as the search wrapper: any exception from RepoSigningKeyAsync becomes a
            // null result, after it has already been logged and reported.
            try
            {
                return await RepoSigningKeyAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                return default;
            }
        }
        /// <summary>
        /// Get signing-key.gpg for given repository
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSigningKeyApiResponse</returns>
        public async Task<IRepoSigningKeyApiResponse?> RepoSigningKeyAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try, as in the search request, so the error hook can receive
            // whatever path the builder holds when a failure happens.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
        
            try
            {
                ValidateRepoSigningKey(owner, repo);
        
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Builds the path with literal {owner} and {repo} placeholders. The
                    // UriBuilder.Path setter percent-encodes the braces, storing them as
                    // %7Bowner%7D and %7Brepo%7D. That is why the replacements below search for
                    // the encoded form.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/signing-key.gpg" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/signing-key.gpg";
                    // Each value is escaped with Uri.EscapeDataString, so a slash or space in a
                    // name becomes %2F or %20 and stays inside one path segment. For owner "a b"
                    // and repo "x", the path becomes "/repos/a%20b/x/signing-key.gpg".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
        
                    // This endpoint has no query filters. The collection starts empty, and only
                    // the query-placed tokens can add to it.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
        
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Tokens are attached in the same order and places as in the search request:
                    // three as headers, three into the query, then basic auth as a header.
                    var tokenApiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken0);
                    tokenApiKeyToken0.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken1);
                    tokenApiKeyToken1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken2);
                    tokenApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken3);
                    tokenApiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken4);
                    tokenApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken5);
                    tokenApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the last query token, so the credentials added to the query are
                    // part of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken0);
                    tokenBasicToken0.UseInHeader(httpRequestMessageLocalVar, "");
                    // Asks for text/plain, where the search request asks for application/json.
                    string[] accepts = [
                        "text/plain"
                    ];
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar is not null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
        
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response records the path template, so the logged Path is
                        // "/repos/{owner}/{repo}/signing-key.gpg" with its placeholders, not the
                        // concrete owner and repo.
                        RepositoryApi.RepoSigningKeyApiResponse apiResponseLocalVar = new RepositoryApi.RepoSigningKeyApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoSigningKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/signing-key.gpg", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoSigningKeyDefaultImplementation(apiResponseLocalVar, owner, repo);
                        Events.ExecuteOnRepoSigningKey(apiResponseLocalVar);

                        // As with search, a 429 puts every token used here into rate-limit mode,
                        // and the response is still returned to the caller.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // If the failure came after the placeholder replacements, the builder path passed
                // here is the expanded, escaped path. Otherwise it is an earlier state of the
                // builder.
                OnErrorRepoSigningKeyDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/signing-key.gpg", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoSigningKey(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// All three arguments are required: owner and repo are substituted into the path, and body
        /// is serialized into the request content.
        /// </summary>
        private void ValidateRepoSubmitPullReview(string owner, string repo, Mivaza.Net.Model.SubmitPullReviewOptions body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        

        /// <summary>
        /// Logs the elapsed seconds, the status code and the path template for a finished review
        /// submission. The index, id and body arguments are passed in but not logged.
        /// </summary>
        private void AfterRepoSubmitPullReviewDefaultImplementation(IRepoSubmitPullReviewApiResponse apiResponseLocalVar, string owner, string repo, long index, long id, Mivaza.Net.Model.SubmitPullReviewOptions body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for review submission. It logs the exception with a fixed message and ignores
        /// the remaining arguments.
        /// </summary>
        private void OnErrorRepoSubmitPullReviewDefaultImplementation(
            Exception exception,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index,
            long id,
            Mivaza.Net.Model.SubmitPullReviewOptions body
            )
        {
           Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Submit a pending review to an pull request 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSubmitPullReviewApiResponse</returns>
        public async Task<IRepoSubmitPullReviewApiResponse?> RepoSubmitPullReviewOrDefaultAsync(string owner, string repo, long index, long id, Mivaza.Net.Model.SubmitPullReviewOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from RepoSubmitPullReviewAsync, including the ArgumentNullException
            // for a null body, becomes a null result here after it has been logged and reported.
            try
            {
                return await RepoSubmitPullReviewAsync(owner, repo, index, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                return default;
            }
        }
        /// <summary>
        /// Submit a pending review to an pull request
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoSubmitPullReviewApiResponse</returns>
        public async Task<IRepoSubmitPullReviewApiResponse?> RepoSubmitPullReviewAsync(string owner, string repo, long index, long id, Mivaza.Net.Model.SubmitPullReviewOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report the path the builder had
            // reached.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
        
            try
            {
                ValidateRepoSubmitPullReview(owner, repo, body);
        
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Four placeholders are filled in below. index and id are longs whose text
                    // form EscapeDataString leaves unchanged. For index 12 and id 5 with owner "o"
                    // and repo "r", the path becomes "/repos/o/r/pulls/12/reviews/5".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
        
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // A body that is a Stream is sent as-is through StreamContent. Anything else
                    // is serialized to JSON with _jsonSerializerOptions into StringContent. The
                    // cast to object lets the Stream test be written for a body type that is not
                    // statically a Stream.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream bodyStream
                        ? new StreamContent(bodyStream)
                        : new StringContent(System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));
        
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var tokenApiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken0);
                    tokenApiKeyToken0.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken1);
                    tokenApiKeyToken1.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken2);
                    tokenApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    var tokenApiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken3);
                    tokenApiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken4);
                    tokenApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenApiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken5);
                    tokenApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken0);
                    tokenBasicToken0.UseInHeader(httpRequestMessageLocalVar, "");
                    // The chosen content type replaces the default type that StringContent sets on
                    // its own. The header is only set when a type was selected and content exists.
                    string[] contentTypes = [
                        "application/json",
                        "text/plain"
                    ];
                    var contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentTypeLocalVar is not null && httpRequestMessageLocalVar.Content is not null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    string[] accepts = [
                        "application/json"
                    ];
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar is not null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    // POST is used, unlike the two GET requests above; the serialized review
                    // options travel in the body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
        
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the unexpanded template
                        // "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}" as its path.
                        RepositoryApi.RepoSubmitPullReviewApiResponse apiResponseLocalVar = new RepositoryApi.RepoSubmitPullReviewApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoSubmitPullReviewApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoSubmitPullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, id, body);
                        Events.ExecuteOnRepoSubmitPullReview(apiResponseLocalVar);

                        // A 429 here marks every collected token as rate limited, the same as in
                        // the GET requests.
                        if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Passes the template, the builder's current path and all arguments to the error
                // hook, raises the error event, then rethrows the original exception.
                OnErrorRepoSubmitPullReviewDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", uriBuilderLocalVar.Path, owner, repo, index, id, body);
                Events.ExecuteOnErrorRepoSubmitPullReview(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// owner and repo must be non-null. varRef is checked only when it is set, because the
        /// Option separates an omitted value from one given as null.
        /// </summary>
        private void ValidateRepoTestHook(string owner, string repo, Option<string> varRef)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
        
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        
            // For example, an unset varRef passes, a set value "main" passes, and a set null
            // throws ArgumentNullException naming varRef.
            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        

        /// <summary>
        /// Logs the elapsed seconds, the status code and the path for a finished test-hook request,
        /// in the same format as the other After hooks. The id and varRef arguments are passed in
        /// but not logged.
        /// </summary>
        private void AfterRepoTestHookDefaultImplementation(IRepoTestHookApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<string> varRef)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
