/*
 * Sends three kinds of repository requests over the shared HttpClient: a GET that downloads a pull
 * request as diff or patch text, a PATCH that edits repository settings, and a PATCH that edits a
 * branch protection rule; for git hook edits it holds the validator, the logging hooks and a
 * null-returning wrapper around RepoEditGitHookAsync. Each of the three senders follows the same
 * path: validate arguments, build the URI from HttpClient.BaseAddress and a route template, attach
 * credentials from ApiKeyProvider and BasicTokenProvider, send, wrap the text body in a typed
 * response, log it, raise the matching Events callback and, on HTTP 429, call BeginRateLimit on
 * every token it attached. A failure anywhere on that path is logged, reported through Events and
 * rethrown, and the OrDefault wrappers turn any exception into a null result.
 */
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Get a diff or patch file  from a repository This API is insecure without authentication.  In an effort to prevent data leak, this API should only be used over https and is only supported with basic auth or a session cookie. 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <param name="binary">whether to output a binary diff</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task{IRepoDownloadPullDiffOrPatchApiResponse}"/></returns>
        public async System.Threading.Tasks.Task<IRepoDownloadPullDiffOrPatchApiResponse> RepoDownloadPullDiffOrPatchAsync(string owner, string repo, long index, string diffType, Mivaza.Net.Client.Option<bool> binary = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report uriBuilderLocalVar.Path; if
            // validation throws first, the builder still holds its default path rather than the
            // request route.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Runs before any URI or token work, so bad arguments fail without a network call;
                // the exception it throws still passes through the catch below, which logs it and
                // raises the error event before rethrowing.
                ValidateRepoDownloadPullDiffOrPatch(owner, repo, diffType);

                // The request message is disposed when this block ends, which is after the
                // response has been read and wrapped, because the return statement sits inside it.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress; its path is handled
                    // on the next lines, and its query is not carried over because Query is
                    // rebuilt from the collection below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}.{diffType}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}.{diffType}";
                    // Setting UriBuilder.Path percent-encodes the braces, so each placeholder is
                    // searched for in its %7B...%7D form rather than as {owner}; each value goes
                    // through EscapeDataString first, so a space in an owner becomes %20.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The numeric index and the diff type share one path segment, e.g. index 12
                    // with diffType patch yields .../pulls/12.patch.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7BdiffType%7D", System.Uri.EscapeDataString(diffType.ToString()));
                    // An empty collection from ParseQueryString is used because its ToString
                    // produces an encoded query string, so the optional flag and any query tokens
                    // can be added by key and serialized in one step.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // binary is added only when the caller set the Option, so a default call sends
                    // no binary parameter at all.
                    if (binary.IsSet)
                        parseQueryStringLocalVar["binary"] = Mivaza.Net.Client.ClientUtils.ParameterToString(binary.Value /* bool */);

                    // Query is assigned here even when empty, so the builder starts from this
                    // collection before the tokens add to it.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every token obtained for this request is kept here so that, on a 429
                    // response, each one can be told to begin its rate limit.
                    System.Collections.Generic.List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    // Three keys are attached as headers in a fixed order: X-MIVAZA-OTP,
                    // Authorization and Sudo; each is fetched from ApiKeyProvider by that name and
                    // honours the cancellation token.
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    // The next three keys go into the query; after each UseInQuery call the
                    // builder's Query is reassigned from the shared collection, so the URI set
                    // below includes every parameter added so far.
                    Mivaza.Net.Client.ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Lower-case sudo is a separate key from the Sudo header above and is fetched
                    // and placed in the query on its own.
                    Mivaza.Net.Client.ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed only after all query tokens are in, since later changes
                    // to the builder would not reach the message; what follows touches only
                    // headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-auth token is fetched with an empty name and applied as a header,
                    // so it can be added after the URI is set.
                    Mivaza.Net.Client.BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] acceptLocalVars = new string[] {
                        "text/plain"
                    };

                    // SelectHeaderAccept may return null, in which case no Accept header is added;
                    // the only candidate here is text/plain, and the body is read below as a
                    // string.
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken immediately before sending and passed to the response, where it is
                    // read back as RequestedAt when the elapsed time is logged.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response is disposed when this block ends, so its body is read to a
                    // string first, and the string, not the stream, is what the typed response
                    // receives.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the filled-in path, is passed along with the
                        // request, the response, the body text, the start time and the shared JSON
                        // options.
                        RepoDownloadPullDiffOrPatchApiResponse responseLocalVar = new RepoDownloadPullDiffOrPatchApiResponse(LoggerFactory.CreateLogger<RepoDownloadPullDiffOrPatchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}.{diffType}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the Events callback, and both run inside the try, so
                        // an exception thrown by either is logged as a request error and rethrown
                        // to the caller.
                        AfterRepoDownloadPullDiffOrPatchDefaultImplementation(responseLocalVar, owner, repo, index, diffType, binary);

                        Events.ExecuteOnRepoDownloadPullDiffOrPatch(responseLocalVar);

                        // Only status 429 triggers BeginRateLimit, and it is applied to every
                        // token attached above, headers and query keys alike; other statuses,
                        // including errors, are returned as normal responses without throwing.
                        if (responseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return responseLocalVar;
                    }
                }
            }
            catch (System.Exception e)
            {
                // The catch receives everything from validation to event handling; it logs with
                // the route template and whatever path the builder holds, raises the error event,
                // then rethrows with throw; so the original stack trace is kept.
                OnErrorRepoDownloadPullDiffOrPatchDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}.{diffType}", uriBuilderLocalVar.Path, owner, repo, index, diffType, binary);

                Events.ExecuteOnErrorRepoDownloadPullDiffOrPatch(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEdit(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditRepoOption> body)
        {
            // owner and repo must be non-null because they are substituted into the path and have
            // ToString called on them; an empty string passes this check.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            // An unset body is allowed and sends no content, but a body that was set to null is
            // rejected, e.g. an Option with IsSet true and Value null throws ArgumentNullException
            // for body.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponse"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">update options for this repository. Attributes that are not provided are not changed</param>
        private void AfterRepoEditDefaultImplementation(IRepoEditApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditRepoOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat">The route template corresponding to the exception.</param>
        /// <param name="path">The final route that was being requested.</param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">update options for this repository. Attributes that are not provided are not changed</param>
        /// <returns></returns>
        private void OnErrorRepoEditDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditRepoOption> body)
        {
            // Writes the exception at error level with a fixed message; this default takes no
            // other action, and the sender rethrows after calling it.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Edit a repository&#39;s properties. Only fields that are set will be changed.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">update options for this repository. Attributes that are not provided are not changed (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"><see cref="IRepoEditApiResponse"/></see></returns>
        public async System.Threading.Tasks.Task<IRepoEditApiResponse> RepoEditOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditRepoOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps RepoEditAsync and converts any exception, including ArgumentNullException from
            // validation and OperationCanceledException from cancellation, into a null result; the
            // inner method has already logged the failure and raised its error event before
            // rethrowing.
            try
            {
                return await RepoEditAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // A null return is the only failure signal here, so callers must check for null
                // before reading the response.
                return null;
            }
        }
        /// <summary>
        /// Edit a repository&#39;s properties. Only fields that are set will be changed.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">update options for this repository. Attributes that are not provided are not changed (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"><see cref="IRepoEditApiResponse"/></see></returns>
        public async System.Threading.Tasks.Task<IRepoEditApiResponse> RepoEditAsync(string owner, string repo, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditRepoOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in the download method, the builder lives outside the try so the catch can pass
            // its Path to the error logger.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Validation comes before any token lookup, so a null owner or repo never causes a
                // provider call.
                ValidateRepoEdit(owner, repo, body);

                // The message exists before the URI is built because the query tokens below
                // receive it along with the builder and the collection.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as the download route: a root base path yields
                    // /repos/{owner}/{repo}, while a base path such as /api/v1 yields
                    // /api/v1/repos/{owner}/{repo}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}";
                    // The braces were percent-encoded by the Path setter, so the %7B...%7D forms
                    // are replaced; an owner such as my org becomes my%20org.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // This endpoint has no optional query parameters of its own; the collection is
                    // filled only by the query tokens added below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A body whose value is a Stream is sent as raw StreamContent; any other value
                    // is serialized to JSON with the shared serializer options into StringContent.
                    // When the body is unset, Content stays null.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                           ? new System.Net.Http.StreamContent(body.Value as object as System.IO.Stream)
                           : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects each token attached below so that all of them can start rate
                    // limiting on a 429.
                    System.Collections.Generic.List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    // Query tokens are added to the same collection, and the builder's Query is
                    // rebuilt after each one, so the URI set a few lines down carries all of them.
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token, because later changes to the builder would
                    // not reach the message.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] contentTypes = new string[] {
                        "application/json",
                        "text/plain"
                    };
                    // SelectHeaderContentType chooses from the two listed types; the header is set
                    // only when a type comes back and a body exists, and it replaces the
                    // text/plain type that StringContent carries by default.
                    string contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // The response is expected as JSON; a null result from SelectHeaderAccept
                    // means no Accept header is sent.
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PATCH");

                    // The start time is captured just before sending; the response exposes it as
                    // RequestedAt for the elapsed-time log.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // Both the message and the response are disposed when their blocks end, so the
                    // body is read to a string while the response is still open.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the route template /repos/{owner}/{repo} rather than the
                        // concrete path.
                        RepoEditApiResponse responseLocalVar = new RepoEditApiResponse(LoggerFactory.CreateLogger<RepoEditApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging and then the Events callback run in this order inside the try; a
                        // throwing handler sends control to the catch, which logs and rethrows.
                        AfterRepoEditDefaultImplementation(responseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoEdit(responseLocalVar);

                        // On HTTP 429 every token used for this request gets BeginRateLimit, and
                        // the response is still returned rather than thrown.
                        if (responseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return responseLocalVar;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Logs with the template and the builder's current path, raises the error event
                // and rethrows the same exception.
                OnErrorRepoEditDefaultImplementation(e, "/repos/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo, body);

                Events.ExecuteOnErrorRepoEdit(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="name"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEditBranchProtection(string owner, string repo, string name, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditBranchProtectionOption> body)
        {
            // owner, repo and name are each required because each fills a path segment; the checks
            // run in that order, so when two are null the exception names the earlier one, e.g.
            // owner before name.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (name == null)
                throw new System.ArgumentNullException(nameof(name));

            // body follows the same rule as for RepoEdit: unset is accepted, but set with a null
            // value throws.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponse"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="body"></param>
        private void AfterRepoEditBranchProtectionDefaultImplementation(IRepoEditBranchProtectionApiResponse apiResponseLocalVar, string owner, string repo, string name, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditBranchProtectionOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat">The route template corresponding to the exception.</param>
        /// <param name="path">The final route that was being requested.</param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoEditBranchProtectionDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string name, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditBranchProtectionOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Edit a branch protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="body">options for editing a branch protection (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"><see cref="IRepoEditBranchProtectionApiResponse"/></see></returns>
        public async System.Threading.Tasks.Task<IRepoEditBranchProtectionApiResponse> RepoEditBranchProtectionOrDefaultAsync(string owner, string repo, string name, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditBranchProtectionOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Calls RepoEditBranchProtectionAsync and returns null on any exception, so validation
            // errors, transport failures and cancellation all look the same to the caller.
            try
            {
                return await RepoEditBranchProtectionAsync(owner, repo, name, body, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Edit a branch protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of protected branch</param>
        /// <param name="body">options for editing a branch protection (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"><see cref="IRepoEditBranchProtectionApiResponse"/></see></returns>
        public async System.Threading.Tasks.Task<IRepoEditBranchProtectionApiResponse> RepoEditBranchProtectionAsync(string owner, string repo, string name, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditBranchProtectionOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the catch's path argument, as in the other senders.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                ValidateRepoEditBranchProtection(owner, repo, name, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base address this gives
                    // /repos/{owner}/{repo}/branch_protections/{name}; otherwise the base path is
                    // put in front.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branch_protections/{name}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections/{name}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The protected branch name is escaped as a single segment, e.g.
                    // EscapeDataString turns release/1.0 into release%2F1.0 before it is
                    // substituted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", System.Uri.EscapeDataString(name.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Stream bodies go out unchanged and other option objects are JSON-serialized;
                    // an unset body leaves Content null, so no Content-Type is set either.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                           ? new System.Net.Http.StreamContent(body.Value as object as System.IO.Stream)
                           : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Gathers the six API key tokens and the basic token as they are attached,
                    // seven in all, for the 429 handling below.
                    System.Collections.Generic.List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
                    tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched last and goes into a header, so RequestUri being
                    // already set does not affect it.
                    Mivaza.Net.Client.BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only application/json is offered for this body, whereas RepoEdit also lists
                    // text/plain.
                    string[] contentTypes = new string[] {
                        "application/json"
                    };
                    string contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(contentTypes);
                    // Content-Type is applied only when there is content to carry it.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PATCH");

                    // The start time goes into the response and later forms the RequestedAt side
                    // of the logged duration.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built from the request, the response, the text body, the
                        // route template and the start time, with the shared serializer options
                        // passed along.
                        RepoEditBranchProtectionApiResponse responseLocalVar = new RepoEditBranchProtectionApiResponse(LoggerFactory.CreateLogger<RepoEditBranchProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/branch_protections/{name}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoEditBranchProtectionDefaultImplementation(responseLocalVar, owner, repo, name, body);

                        Events.ExecuteOnRepoEditBranchProtection(responseLocalVar);

                        // A 429 puts every collected token into rate limiting, and the response is
                        // still returned to the caller; no exception is raised for it.
                        if (responseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return responseLocalVar;
                    }
                }
            }
            catch (System.Exception e)
            {
                // The error path matches the other senders: log with the template and the current
                // path, raise ExecuteOnErrorRepoEditBranchProtection, rethrow.
                OnErrorRepoEditBranchProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections/{name}", uriBuilderLocalVar.Path, owner, repo, name, body);

                Events.ExecuteOnErrorRepoEditBranchProtection(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEditGitHook(string owner, string repo, string id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditGitHookOption> body)
        {
            // Git hook edits need owner, repo and id; id is a string here and, like the others, is
            // rejected only when null, so an empty id passes.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (id == null)
                throw new System.ArgumentNullException(nameof(id));

            // A body that is set must carry a value; leaving it unset is accepted.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponse"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        private void AfterRepoEditGitHookDefaultImplementation(IRepoEditGitHookApiResponse apiResponseLocalVar, string owner, string repo, string id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditGitHookOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat">The route template corresponding to the exception.</param>
        /// <param name="path">The final route that was being requested.</param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoEditGitHookDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditGitHookOption> body)
        {
            // Error-level log of the exception with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Update a Git hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"><see cref="IRepoEditGitHookApiResponse"/></see></returns>
        public async System.Threading.Tasks.Task<IRepoEditGitHookApiResponse> RepoEditGitHookOrDefaultAsync(string owner, string repo, string id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditGitHookOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to RepoEditGitHookAsync and returns null for any exception it throws, so
            // callers get either a response or null.
            try
            {
                return await RepoEditGitHookAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // Null also covers cancellation, since OperationCanceledException is caught by the
                // general handler.
                return null;
            }
        }
    }
}
