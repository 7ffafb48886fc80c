/*
 * Sends HTTP DELETE requests for a repository, its avatar, one of its branches and one branch
 * protection rule, and wraps the collaborator removal so that it returns null on failure. Each
 * request method first checks its arguments. It then fills a URI template under the HttpClient
 * base address, adds credentials from the shared API-key and basic-token providers to headers and
 * the query string, and sends the request. The reply is wrapped in an operation-specific response
 * object, logged, and passed to an event. A 429 reply calls BeginRateLimit on every credential
 * used for that request. Any exception is logged, raised through the error event and rethrown, and
 * the OrDefault wrappers turn exceptions into null.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Delete a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to delete</param>
        /// <param name="repo">name of the repo to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteApiResponse.md">IRepoDeleteApiResponse</a></returns>
        public async Task<IRepoDeleteApiResponse> RepoDeleteAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so that the catch block can report whatever
            // path was built before the failure. If the failure comes before the path is set, the
            // builder still holds its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {




                // Validation runs inside the try, so any exception it throws goes through the same
                // error logging, error event and rethrow as a failed send.
                ValidateRepoDelete(owner, repo);

                // The request message is disposed when this block ends, which is after the
                // response object has been built from it and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {



                    // Only the host, port, scheme and path are taken from the base address. The
                    // query is built separately below. A null BaseAddress fails here and is
                    // handled by the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // At the root base path the template is used on its own. For any other base
                    // path it is appended: a base path of "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}";
                    // The Path setter stores the template braces in escaped form, so the search
                    // text is "%7Bowner%7D" and not "{owner}". The owner is escaped with
                    // EscapeDataString before it goes in, so "a b" becomes "a%20b".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    // A repo name containing "/" is escaped to "%2F", so it stays one path segment
                    // and does not add a level to the route.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Starts an empty query collection. The query-token calls below write into it,
                    // and its string form becomes the URI query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    

                    // Every token fetched for this request is kept in this list so that a 429
                    // reply can flag all of them, whether they were placed in a header or in the
                    // query.
                    var tokenBaseLocalVars = new System.Collections.Generic.List<Client.TokenBase>();

                    // Tokens are looked up by key name. Header tokens are applied straight to the
                    // request message through UseInHeader.
                    Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);

                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);

                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    // This "Sudo" key is looked up separately from the lowercase "sudo" key
                    // fetched later for the query string.
                    Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);

                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    // From here on, tokens go through UseInQuery, which receives the message, the
                    // builder and the shared query collection.
                    Client.ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);

                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // The builder's query is rebuilt from the whole collection after each query
                    // token, so it always holds every parameter added so far. An empty collection
                    // gives an empty query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // The lowercase "sudo" is a separate provider lookup from the "Sudo" header
                    // key above. Both tokens are fetched and added to the list.
                    Client.ApiKeyToken tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);

                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);

                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed here from the builder. A query parameter added after
                    // this line would not reach the request. The basic token below is applied
                    // through UseInHeader only.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                


                    // The basic-token provider is asked with an empty key. Its token joins the
                    // same list, so it is flagged on a 429 like the others.
                    Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);

                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The timestamp is taken just before sending, so the elapsed time measured
                    // from RequestedAt starts at the send and not at argument validation or token
                    // lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Cancellation and transport failures from SendAsync come out as exceptions
                    // and are handled by the catch below, like any other failure.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The whole body is read as a string before wrapping, whatever the status
                        // code. No cancellation token is passed to this read.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the path template rather than the filled
                        // path, together with the send time, the request, the raw reply, its body
                        // text and the shared JSON serializer options.
                        var apiResponseLocalVar = new RepoDeleteApiResponse(LoggerFactory.CreateLogger<RepoDeleteApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The information log runs before the event. If an event handler throws,
                        // the catch below logs an error and rethrows, even though the HTTP call
                        // itself completed.
                        AfterRepoDeleteDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoDelete(apiResponseLocalVar);


                        // A 429 reply is still returned as a normal response and is not thrown.
                        // The only extra step is calling BeginRateLimit on each token collected
                        // for this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives both the template and the built path. The error event is
                // raised next, and "throw;" rethrows the original exception with its stack trace
                // intact.
                OnErrorRepoDeleteDefaultImplementation(e, "/repos/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoDelete(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo with an ArgumentNullException that names the parameter.
        /// Empty strings pass this check and become empty path segments: owner "" with repo "x"
        /// gives "/repos//x/avatar".
        /// </summary>
        private void ValidateRepoDeleteAvatar(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Writes one information line per completed call: the elapsed seconds from RequestedAt to
        /// DownloadedAt, the status code and the path. The owner and repo arguments are accepted
        /// but not logged.
        /// </summary>
        private void AfterRepoDeleteAvatarDefaultImplementation(IRepoDeleteAvatarApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message. The template, the built path and the arguments
        /// are accepted but do not appear in the message.
        /// </summary>
        private void OnErrorRepoDeleteAvatarDefaultImplementation(Exception exceptionLocalVar, string pathFormat, string path, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a repository's avatar
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to modify</param>
        /// <param name="repo">name of the repo to modify</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteAvatarApiResponse.md">IRepoDeleteAvatarApiResponse</a></returns>
        public async Task<IRepoDeleteAvatarApiResponse> RepoDeleteAvatarOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Catches every exception, including null arguments and cancellation, and returns null
            // instead. RepoDeleteAvatarAsync has already logged the exception and raised its error
            // event before rethrowing, so a null result still leaves that trace.
            try 
            {
                return await RepoDeleteAvatarAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Delete a repository&#39;s avatar
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to modify</param>
        /// <param name="repo">name of the repo to modify</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteAvatarApiResponse.md">IRepoDeleteAvatarApiResponse</a></returns>
        public async Task<IRepoDeleteAvatarApiResponse> RepoDeleteAvatarAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Follows the same steps as RepoDeleteAsync, against the avatar route. The builder
            // again sits outside the try so the error report can include the path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {




                // A null owner or repo throws here, before any token is fetched or any request
                // object is created.
                ValidateRepoDeleteAvatar(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {



                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base address the path is "/repos/{owner}/{repo}/avatar". With
                    // the base path "/api/v1" it becomes "/api/v1/repos/{owner}/{repo}/avatar".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/avatar"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/avatar";
                    // Owner "a b" and repo "x" fill the template as "/repos/a%20b/x/avatar". Each
                    // replacement searches for the escaped braces that the Path setter stored.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    

                    // Collects every token used for this avatar request, so that each one can be
                    // flagged if the server replies with 429.
                    var tokenBaseLocalVars = new System.Collections.Generic.List<Client.TokenBase>();

                    Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);

                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);

                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);

                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);

                    // The query tokens share one collection, and the builder's query is reassigned
                    // from it after each UseInQuery call.
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);

                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);

                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken from the builder only after all three query tokens have
                    // been applied. Moving this line earlier would drop those parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                


                    Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);

                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The send time is recorded right before SendAsync and stored in the response
                    // as RequestedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the avatar path template, not the filled path,
                        // alongside the raw reply and its body text.
                        var apiResponseLocalVar = new RepoDeleteAvatarApiResponse(LoggerFactory.CreateLogger<RepoDeleteAvatarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/avatar", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteAvatarDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoDeleteAvatar(apiResponseLocalVar);


                        // On 429 the response is still returned, after BeginRateLimit has been
                        // called on each token in the list, including the basic token.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The avatar template and the built path go to the error hook before the error
                // event runs and the exception is rethrown.
                OnErrorRepoDeleteAvatarDefaultImplementation(e, "/repos/{owner}/{repo}/avatar", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoDeleteAvatar(e);
                throw;
            }
        }

        /// <summary>
        /// All three route values must be non-null; the first null found, in the order owner, repo,
        /// branch, is reported. Empty strings are not rejected.
        /// </summary>
        private void ValidateRepoDeleteBranch(string owner, string repo, string branch)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (branch == null)
                throw new ArgumentNullException(nameof(branch));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path for a completed branch deletion. The
        /// owner, repo and branch arguments are not part of the message.
        /// </summary>
        private void AfterRepoDeleteBranchDefaultImplementation(IRepoDeleteBranchApiResponse apiResponseLocalVar, string owner, string repo, string branch)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message. The branch-specific arguments are accepted but
        /// not used.
        /// </summary>
        private void OnErrorRepoDeleteBranchDefaultImplementation(Exception exceptionLocalVar, string pathFormat, string path, string owner, string repo, string branch)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a specific branch from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="branch">branch to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteBranchApiResponse.md">IRepoDeleteBranchApiResponse</a></returns>
        public async Task<IRepoDeleteBranchApiResponse> RepoDeleteBranchOrDefaultAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default)
        {
            // Returns null for any failure of RepoDeleteBranchAsync, including cancellation and
            // null arguments, after that method has logged the exception and raised its error
            // event.
            try 
            {
                return await RepoDeleteBranchAsync(owner, repo, branch, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Delete a specific branch from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="branch">branch to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteBranchApiResponse.md">IRepoDeleteBranchApiResponse</a></returns>
        public async Task<IRepoDeleteBranchApiResponse> RepoDeleteBranchAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default)
        {
            // Follows the same flow as the avatar deletion, with a third route value for the
            // branch.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {




                // Checks owner, repo and branch before anything else, so a null branch fails
                // without any token lookup.
                ValidateRepoDeleteBranch(owner, repo, branch);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {



                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With the base path "/api/v1" the template becomes
                    // "/api/v1/repos/{owner}/{repo}/branches/{branch}". A root base path leaves it
                    // as "/repos/{owner}/{repo}/branches/{branch}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/branches/{branch}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branches/{branch}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // A branch named "feature/x" is escaped to "feature%2Fx", so the path stays
                    // "/repos/o/r/branches/feature%2Fx" instead of gaining an extra segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bbranch%7D", Uri.EscapeDataString(branch.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    

                    // The list gathers the three header tokens, three query tokens and the basic
                    // token, seven in total, all of which are flagged on 429.
                    var tokenBaseLocalVars = new System.Collections.Generic.List<Client.TokenBase>();

                    Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);

                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);

                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);

                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);

                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);

                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);

                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is fixed only after the last query token has rewritten the
                    // builder's query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                


                    Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);

                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken immediately before sending, so the logged duration excludes validation
                    // and token lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The branch response wraps the message, the reply, the body text and the
                        // branch path template with the shared serializer options.
                        var apiResponseLocalVar = new RepoDeleteBranchApiResponse(LoggerFactory.CreateLogger<RepoDeleteBranchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branches/{branch}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteBranchDefaultImplementation(apiResponseLocalVar, owner, repo, branch);

                        Events.ExecuteOnRepoDeleteBranch(apiResponseLocalVar);


                        // A 429 reply is returned, not thrown. The only difference is that
                        // BeginRateLimit is called on every collected token before returning.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the branch template and whatever path the builder held
                // when the exception occurred.
                OnErrorRepoDeleteBranchDefaultImplementation(e, "/repos/{owner}/{repo}/branches/{branch}", uriBuilderLocalVar.Path, owner, repo, branch);
                Events.ExecuteOnErrorRepoDeleteBranch(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner, repo or protection name with ArgumentNullException. Empty values
        /// pass and leave empty path segments.
        /// </summary>
        private void ValidateRepoDeleteBranchProtection(string owner, string repo, string name)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path of a branch-protection deletion. The
        /// owner, repo and name arguments are not included.
        /// </summary>
        private void AfterRepoDeleteBranchProtectionDefaultImplementation(IRepoDeleteBranchProtectionApiResponse apiResponseLocalVar, string owner, string repo, string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with the same fixed message as the other operations. The template,
        /// path and arguments are not part of the message.
        /// </summary>
        private void OnErrorRepoDeleteBranchProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormat, string path, string owner, string repo, string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a specific branch protection for the repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteBranchProtectionApiResponse.md">IRepoDeleteBranchProtectionApiResponse</a></returns>
        public async Task<IRepoDeleteBranchProtectionApiResponse> RepoDeleteBranchProtectionOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default)
        {
            // Returns null for any exception from RepoDeleteBranchProtectionAsync, which has
            // already logged it and raised its error event before rethrowing.
            try 
            {
                return await RepoDeleteBranchProtectionAsync(owner, repo, name, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Delete a specific branch protection for the repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteBranchProtectionApiResponse.md">IRepoDeleteBranchProtectionApiResponse</a></returns>
        public async Task<IRepoDeleteBranchProtectionApiResponse> RepoDeleteBranchProtectionAsync(string owner, string repo, string name, CancellationToken cancellationToken = default)
        {
            // Follows the same sequence as the branch deletion, against the branch_protections
            // route, with the rule identified by name.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {




                // A null name throws here, before the request is created, and the exception then
                // passes through the catch below.
                ValidateRepoDeleteBranchProtection(owner, repo, name);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {



                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With the base path "/api/v1" the result is
                    // "/api/v1/repos/{owner}/{repo}/branch_protections/{name}". At the root the
                    // template is used unchanged.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/branch_protections/{name}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections/{name}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString(name.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    

                    // Each token fetched for this request is recorded here, so a 429 reply can
                    // flag all of them together.
                    var tokenBaseLocalVars = new System.Collections.Generic.List<Client.TokenBase>();

                    Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);

                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);

                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);

                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Client.ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);

                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);

                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    Client.ApiKeyToken tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);

                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is assigned once all query tokens have been applied. The basic token
                    // that follows is applied through UseInHeader.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                


                    Client.BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);

                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The send time recorded here becomes RequestedAt on the response object.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The branch-protection response is built from the request, the reply, the
                        // body text and the route template.
                        var apiResponseLocalVar = new RepoDeleteBranchProtectionApiResponse(LoggerFactory.CreateLogger<RepoDeleteBranchProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branch_protections/{name}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoDeleteBranchProtectionDefaultImplementation(apiResponseLocalVar, owner, repo, name);

                        Events.ExecuteOnRepoDeleteBranchProtection(apiResponseLocalVar);


                        // On 429 every collected token has BeginRateLimit called on it, and the
                        // response is then returned normally.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The failure is logged with the template and the built path, raised through the
                // error event, and rethrown unchanged.
                OnErrorRepoDeleteBranchProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections/{name}", uriBuilderLocalVar.Path, owner, repo, name);
                Events.ExecuteOnErrorRepoDeleteBranchProtection(e);
                throw;
            }
        }

        /// <summary>
        /// Each of owner, repo and collaborator must be non-null, and they are checked in that
        /// order. An empty username is not rejected here.
        /// </summary>
        private void ValidateRepoDeleteCollaborator(string owner, string repo, string collaborator)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (collaborator == null)
                throw new ArgumentNullException(nameof(collaborator));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path for a collaborator removal. The
        /// collaborator name is not logged.
        /// </summary>
        private void AfterRepoDeleteCollaboratorDefaultImplementation(IRepoDeleteCollaboratorApiResponse apiResponseLocalVar, string owner, string repo, string collaborator)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message. The path and the collaborator arguments are not
        /// used.
        /// </summary>
        private void OnErrorRepoDeleteCollaboratorDefaultImplementation(Exception exceptionLocalVar, string pathFormat, string path, string owner, string repo, string collaborator)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a collaborator from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of <a href="../models/IRepoDeleteCollaboratorApiResponse.md">IRepoDeleteCollaboratorApiResponse</a></returns>
        public async Task<IRepoDeleteCollaboratorApiResponse> RepoDeleteCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default)
        {
            // Turns any exception from RepoDeleteCollaboratorAsync, including cancellation, into a
            // null result, so callers cannot tell failure causes apart through this method.
            try 
            {
                return await RepoDeleteCollaboratorAsync(owner, repo, collaborator, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }

    }
}
