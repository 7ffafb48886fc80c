/*
 * Sends repository calls over HTTP: cancelling a pull-request review dismissal (POST), posting a
 * repository avatar update (POST) and updating a branch (PATCH). It also holds the validate,
 * after-response and error hooks for those calls and for a branch-protection priority call. Each
 * Async method follows the same path: check its arguments, fill a path template under the client's
 * base address, attach a body where the call takes one, add each API-key and basic credential,
 * send, wrap the reply in a typed response, log it and raise the success event. On HTTP 429 every
 * credential used is marked rate-limited; failures are logged, raised through an error event and
 * rethrown, while the OrDefault wrappers turn any exception into null. Obsolete-member warnings
 * (CS0618) are silenced across the file.
 */
#pragma warning disable CS0618
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Cancel the dismissal of a review for a pull request
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUnDismissPullReviewApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUnDismissPullReviewApiResponse> RepoUnDismissPullReviewAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report its Path. If a failure comes
            // before the template is set, the catch sees the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs inside the try, so an ArgumentNullException for owner or repo still goes
                // through the error hook and error event before it is rethrown. No request is
                // built when it fails.
                ValidateRepoUnDismissPullReview(owner, repo);

                // The request message is disposed when this block exits, whether by return or by
                // exception.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Host, port and scheme are copied from HttpClient.BaseAddress. If BaseAddress
                    // is null, this throws a NullReferenceException, which the catch logs and
                    // rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/undismissals" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/undismissals";
                    // EscapeDataString keeps reserved characters inside one segment, e.g. owner "a
                    // b" becomes "a%20b" and "x/y" becomes "x%2Fy", so the path shape cannot
                    // change.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The long index and id render as plain decimal text, e.g. 42 becomes "42", so
                    // escaping leaves them unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    #region Set Token

                    // An empty, query-encoding name/value collection shared by the query-placed
                    // keys below. Its ToString output becomes the URI query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Every credential fetched for this request is kept here so that a 429 reply
                    // can start the rate limit on each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    {
                        // Each key is fetched from the provider on every call, passing the
                        // cancellation token, and is then applied as a request header.
                        ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                        apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                        apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                        apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVaraccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                        // Query-placed keys write through the shared collection. The builder's
                        // Query is reassigned from it after each one, so the last assignment
                        // carries every key added so far.
                        apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarsudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                        apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVartoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                        apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // The URI is fixed here, after all query-placed keys. The basic credential
                    // that follows touches only headers, so it does not need the URI rebuilt.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic credential is fetched last, added to the same list and applied
                        // to the request headers.
                        BasicToken basicTokenLocalVarEmpty = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVarEmpty);
                        basicTokenLocalVarEmpty.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    #endregion Set Token


                    // The only candidate is JSON. An Accept header is added only when the helper
                    // returns a non-null choice.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json"});
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // This call sends POST with no body, so no content or Content-Type header is
                    // set.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Captured just before sending. The after hook logs the response's
                    // DownloadedAt minus this value as the elapsed time.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // SendAsync observes the cancellation token. The response message is disposed
                    // after the typed response has been built and returned.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before wrapping, so the typed
                        // response receives text rather than a live stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unfilled path template is passed, not the escaped path, together
                        // with the shared JSON options used to read the body.
                        RepoUnDismissPullReviewApiResponse apiResponseLocalVar = new RepoUnDismissPullReviewApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<RepoUnDismissPullReviewApiResponse>(this.LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/undismissals", requestedAtLocalVar, _jsonSerializerOptions);
                        // The after hook runs before the success event, so the log entry precedes
                        // any subscriber's work.
                        AfterRepoUnDismissPullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnRepoUnDismissPullReview(apiResponseLocalVar);

                        // A 429 reply still returns a normal response rather than throwing. It
                        // only calls BeginRateLimit on every credential collected above, including
                        // the basic one.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();    
                        
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook receives both the template and the path actually built. The built
                // path is still the builder's default if validation or earlier code threw.
                OnErrorRepoUnDismissPullReviewDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/undismissals", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorRepoUnDismissPullReview(e);
                // The bare throw rethrows with the original stack trace, and cancellation
                // exceptions pass through here too.
                throw;
            }
        }

        /// <summary>
        /// Requires owner and repo to be non-null; empty strings pass. The body may be left unset,
        /// but a set body with a null value is rejected, so a null is never serialized.
        /// </summary>
        private void ValidateRepoUpdateAvatar(string owner, string repo, Option<UpdateRepoAvatarOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }


        private void AfterRepoUpdateAvatarDefaultImplementation(IRepoUpdateAvatarApiResponse apiResponseLocalVar, string owner, string repo, Option<UpdateRepoAvatarOption?> body)
        {
            // Logs at Information level the round-trip seconds, the status code and the path
            // carried by the response.
            Microsoft.Extensions.Logging.LoggerExtensions.LogInformation(Logger, "{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at Error level with a fixed message. It runs before the error event
        /// and the rethrow in the Async method.
        /// </summary>
        private void OnErrorRepoUpdateAvatarDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<UpdateRepoAvatarOption?> body)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogError(Logger, exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update avatar
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param> (optional)
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUpdateAvatarApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUpdateAvatarApiResponse> RepoUpdateAvatarOrDefaultAsync(string owner, string repo, Option<UpdateRepoAvatarOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception becomes a null result, including validation failures and cancellation.
            // Because the Async method has already logged the error and raised the error event
            // before rethrowing, those still happen, and callers must check for null.
            try
            {
                return await this.RepoUpdateAvatarAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Update avatar
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param> (optional)
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUpdateAvatarApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUpdateAvatarApiResponse> RepoUpdateAvatarAsync(string owner, string repo, Option<UpdateRepoAvatarOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the undismiss call: the catch block
            // reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoUpdateAvatar(owner, repo, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path joining as above; only the owner and repo placeholders appear
                    // in this template.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/avatar" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/avatar";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    // Created before the body is attached so it is ready for the query-placed keys
                    // added later.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // When body is unset, the request carries no content and the Content-Type step
                    // below is skipped.
                    if (body.IsSet)
                    {
                        // The double cast lets a typed value be tested for Stream at compile time.
                        // A Stream is sent raw as StreamContent; any other value is
                        // JSON-serialized with the shared options into StringContent.
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream) != null
                            ? new System.Net.Http.StreamContent(body.Value as object as Stream)
                            : new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    #region Set Token

                    // Credentials are collected in the same order as in the undismiss call: three
                    // header keys, then three query keys, then the basic credential.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    {
                        ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                        apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                        apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                        apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVaraccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                        apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarsudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                        apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVartoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                        apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // The query keys have all been applied by this point, so the URI is final.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        BasicToken basicTokenLocalVarEmpty = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVarEmpty);
                        basicTokenLocalVarEmpty.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    #endregion Set Token


                    // The candidates are JSON and plain text. The chosen type is applied only when
                    // content exists, and it replaces the content's own default Content-Type.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // The avatar update is sent as POST.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Taken just before sending, so the logged duration covers the send and the
                    // reply.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template path is passed to the typed response, as in the undismiss
                        // call.
                        RepoUpdateAvatarApiResponse apiResponseLocalVar = new RepoUpdateAvatarApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<RepoUpdateAvatarApiResponse>(this.LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/avatar", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logs the reply before the success event fires.
                        AfterRepoUpdateAvatarDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoUpdateAvatar(apiResponseLocalVar);

                        // As above, a 429 reply marks every collected credential rate-limited and
                        // is still returned to the caller.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();    
                        
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the template and the built path to the error hook, then raises the error
                // event before rethrowing.
                OnErrorRepoUpdateAvatarDefaultImplementation(e, "/repos/{owner}/{repo}/avatar", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoUpdateAvatar(e);
                throw;
            }
        }

        /// <summary>
        /// Also requires branch to be non-null. An unset body is allowed, but a set body holding
        /// null is rejected.
        /// </summary>
        private void ValidateRepoUpdateBranch(string owner, string repo, string branch, Option<UpdateBranchRepoOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (branch == null)
                throw new ArgumentNullException(nameof(branch));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }


        /// <summary>
        /// Logs elapsed seconds, status code and path for the branch update at Information level.
        /// </summary>
        private void AfterRepoUpdateBranchDefaultImplementation(IRepoUpdateBranchApiResponse apiResponseLocalVar, string owner, string repo, string branch, Option<UpdateBranchRepoOption?> body)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogInformation(Logger, "{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message at Error level, before the error event and the
        /// rethrow.
        /// </summary>
        private void OnErrorRepoUpdateBranchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string branch, Option<UpdateBranchRepoOption?> body)
        {
            Microsoft.Extensions.Logging.LoggerExtensions.LogError(Logger, exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update a branch
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="branch">name of the branch</param>
        /// <param name="body"></param> (optional)
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUpdateBranchApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUpdateBranchApiResponse> RepoUpdateBranchOrDefaultAsync(string owner, string repo, string branch, Option<UpdateBranchRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception, cancellation included, is turned into a null return after the Async
            // method's own error logging.
            try
            {
                return await this.RepoUpdateBranchAsync(owner, repo, branch, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Update a branch
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="branch">name of the branch</param>
        /// <param name="body"></param> (optional)
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUpdateBranchApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUpdateBranchApiResponse> RepoUpdateBranchAsync(string owner, string repo, string branch, Option<UpdateBranchRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can report the path even when validation fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoUpdateBranch(owner, repo, branch, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Adds a branch segment to the template; BaseAddress joining works as in the
                    // other calls.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branches/{branch}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branches/{branch}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // Escaping keeps a branch such as "feature/x" as the single segment
                    // "feature%2Fx" instead of two path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bbranch%7D", System.Uri.EscapeDataString(branch.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // An unset body means the PATCH goes out with no content at all.
                    if (body.IsSet)
                    {
                        // A Stream value is sent as is; anything else is JSON-serialized with the
                        // shared serializer options.
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream) != null
                            ? new System.Net.Http.StreamContent(body.Value as object as Stream)
                            : new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    #region Set Token

                    // Each fetched credential is recorded so that a 429 reply can rate-limit all
                    // of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    {
                        ApiKeyToken apiKeyTokenLocalVarX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarX_MIVAZA_OTP);
                        apiKeyTokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                        apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                        apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVaraccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVaraccess_token);
                        apiKeyTokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVarsudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVarsudo);
                        apiKeyTokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    {
                        ApiKeyToken apiKeyTokenLocalVartoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVartoken);
                        apiKeyTokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // The URI is fixed after the three query-placed keys; the basic credential
                    // below only adds a header.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        BasicToken basicTokenLocalVarEmpty = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVarEmpty);
                        basicTokenLocalVarEmpty.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    #endregion Set Token


                    // JSON is the only content-type candidate here, applied only when a body was
                    // attached.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // The branch update uses PATCH, unlike the two POST calls in this file.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PATCH");

                    // Captured right before sending to time the round trip for the after hook.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed response receives the unfilled branch template, the raw text
                        // and the shared JSON options.
                        RepoUpdateBranchApiResponse apiResponseLocalVar = new RepoUpdateBranchApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<RepoUpdateBranchApiResponse>(this.LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branches/{branch}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoUpdateBranchDefaultImplementation(apiResponseLocalVar, owner, repo, branch, body);

                        Events.ExecuteOnRepoUpdateBranch(apiResponseLocalVar);

                        // A 429 reply starts the rate limit on each collected credential and is
                        // still returned.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();    
                        
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook receives the template and the built path, then the error event
                // fires and the exception is rethrown.
                OnErrorRepoUpdateBranchDefaultImplementation(e, "/repos/{owner}/{repo}/branches/{branch}", uriBuilderLocalVar.Path, owner, repo, branch, body);
                Events.ExecuteOnErrorRepoUpdateBranch(e);
                throw;
            }
        }

        /// <summary>
        /// Requires owner and repo. An unset body is accepted; a body that is set but null raises
        /// ArgumentNullException.
        /// </summary>
        private void ValidateRepoUpdateBranchProtectionPriories(string owner, string repo, Option<UpdateBranchProtectionPriories?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }


        private void AfterRepoUpdateBranchProtectionPrioriesDefaultImplementation(IRepoUpdateBranchProtectionPrioriesApiResponse apiResponseLocalVar, string owner, string repo, Option<UpdateBranchProtectionPriories?> body)
        {
            // Logs elapsed seconds, status code and path for the priority update at Information
            // level.
            Microsoft.Extensions.Logging.LoggerExtensions.LogInformation(Logger, "{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoUpdateBranchProtectionPrioriesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<UpdateBranchProtectionPriories?> body)
        {
            // Logs the exception at Error level with a fixed message.
            Microsoft.Extensions.Logging.LoggerExtensions.LogError(Logger, exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Priorize branch protections
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param> (optional)
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUpdateBranchProtectionPrioriesApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUpdateBranchProtectionPrioriesApiResponse> RepoUpdateBranchProtectionPrioriesOrDefaultAsync(string owner, string repo, Option<UpdateBranchProtectionPriories?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates to the throwing Async variant and converts any exception into null, so
                // callers must check the result.
                return await this.RepoUpdateBranchProtectionPrioriesAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
#pragma warning restore CS0618
