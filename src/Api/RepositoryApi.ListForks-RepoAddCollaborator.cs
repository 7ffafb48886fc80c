/*
 * Implements three repository endpoints as paired methods: listing forks (GET), rejecting a
 * repository transfer (POST) and adding or updating a collaborator (PUT). It also holds the
 * validation and logging helpers for adding a push mirror and the null-returning wrapper for that
 * call. Each request method checks its arguments, then builds the URI from HttpClient.BaseAddress
 * and a path template, applies every API key and basic credential, and sends the request. It wraps
 * the reply in a typed response, logs it, and raises the matching event. All of them share the
 * class's HttpClient, token providers, LoggerFactory, Events and JSON options. The OrDefault
 * wrappers turn any thrown exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc/>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// List a repository's forks
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IListForksApiResponse</returns>
        public async Task<IListForksApiResponse> ListForksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still pass its Path to the error
            // hook when validation or a token lookup fails before the path is filled in.
            UriBuilder uriBuilderLocalVar = new();

            try
            {
                // Runs before any URI work, so a null owner or repo throws ArgumentNullException
                // here rather than a NullReferenceException at the ToString calls below.
                ValidateListForks(owner, repo);

                // The request message lives only for this call and is disposed when the block
                // ends, after the response has been built and returned.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new())
                {
                    // Host, port and scheme come from the client's base address, so the request
                    // URI is absolute and SendAsync does not resolve it against BaseAddress again.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/forks" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/forks";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder is matched as
                    // "%7Bowner%7D". An owner of "a b" is inserted as "a%20b" by EscapeDataString.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts an empty, URL-encoding name/value collection. Optional parameters and
                    // query-based tokens are added to it, and its ToString becomes the query.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Only options the caller set are sent. With neither page nor limit set, the
                    // query stays empty unless a token adds to it.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The query is written once here and rewritten after each query token, so the
                    // URI always reflects the collection's current contents.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                    // Every credential applied to this request is collected here so that a 429
                    // reply can put each one into its rate-limit state.
                    List<TokenBase> tokenBaseLocalVars = new();

                    // The three header-style keys are fetched and applied in turn. Each await can
                    // be cancelled through the token before the request is sent.
                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    // UseInQuery adds to the shared collection, so the Query is rebuilt straight
                    // after it. Without this step the key would be missing from the URI.
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken only after all query tokens are in, because the Uri is
                    // built from the builder at this moment and later query changes would not
                    // reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes into a header, so applying it after RequestUri is
                    // set does not affect the URI.
                    BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // The Accept header is added only when the selection returns a value. A null
                    // result leaves the request without one.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken just before sending. The response keeps it as RequestedAt, and the
                    // after-hook subtracts it from DownloadedAt to get the elapsed time.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // SendAsync does not throw on a 4xx or 5xx status, so error replies still
                    // reach the code below and are returned as responses.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read in full as a string before the response object is
                        // built. The response receives the text, not the stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response gets the path template, not the filled-in path, along with
                        // the request, the raw content, the send time and the shared JSON options.
                        ListForksApiResponse listForksApiResponse = new(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<ListForksApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/forks", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event, so handlers of ExecuteOnListForks see the
                        // response after it has been logged.
                        AfterListForksDefaultImplementation(listForksApiResponse, owner, repo, page, limit);

                        Events.ExecuteOnListForks(listForksApiResponse);

                        // A 429 reply is the only status that starts a rate-limit period on the
                        // tokens. Every token in the list gets it, including the basic credential.
                        if (listForksApiResponse.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVarLoop in tokenBaseLocalVars)
                                tokenLocalVarLoop.BeginRateLimit();
                        }

                        return listForksApiResponse;
                    }
                }
            }
            catch (Exception e)
            {
                OnErrorListForksDefaultImplementation(e, "/repos/{owner}/{repo}/forks", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorListForks(e);
                // The bare throw rethrows the original exception with its stack trace, after the
                // error hook has logged it and the error event has fired.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRejectRepoTransfer(string owner, string repo)
        {
            // Only null is rejected here. An empty owner or repo passes and is sent as an empty
            // path segment.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRejectRepoTransferDefaultImplementation(IRejectRepoTransferApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Elapsed time is DownloadedAt minus RequestedAt in seconds. For example, a request
            // sent at 10:00:00.000 and downloaded at 10:00:01.250 gives 1.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void OnErrorRejectRepoTransferDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception with a fixed message. The path template, resolved path and
            // arguments are passed to this hook but not used by it.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Reject a repo transfer. The passed user must be the owner of the repo. The passed user must be the owner of the repo.
        /// Returns null when the call throws; a non-success status still comes back as a response.
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRejectRepoTransferApiResponse</returns>
        public async Task<IRejectRepoTransferApiResponse> RejectRepoTransferOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            try
            {
                // RejectRepoTransferAsync has already logged the failure and raised the error
                // event before the exception reaches this catch.
                return await RejectRepoTransferAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including ArgumentNullException from validation and cancellation,
                // becomes null, so callers cannot tell these causes apart.
                return null;
            }
        }

        /// <summary>
        /// Reject a repo transfer. The passed user must be the owner of the repo. The passed user must be the owner of the repo.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RejectRepoTransferApiResponse</returns>
        public async Task<IRejectRepoTransferApiResponse> RejectRepoTransferAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new();

            try
            {
                ValidateRejectRepoTransfer(owner, repo);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same URI building as the fork listing. For owner "me" and repo "proj" on a
                    // root base address, the path becomes "/repos/me/proj/transfer/reject".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/transfer/reject" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/transfer/reject";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // This endpoint has no query parameters, but the collection is still needed
                    // for the query-style tokens added below.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);





                    List<TokenBase> tokenBaseLocalVars = new();

                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");



                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The request is sent as a POST with no content, so no Content-Type header is
                    // set.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RejectRepoTransferApiResponse rejectRepoTransferApiResponse = new(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<RejectRepoTransferApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/transfer/reject", requestedAtLocalVar, _jsonSerializerOptions);

                        // The response is logged before the event is raised and before any
                        // rate-limit handling, as in the fork listing.
                        AfterRejectRepoTransferDefaultImplementation(rejectRepoTransferApiResponse, owner, repo);

                        Events.ExecuteOnRejectRepoTransfer(rejectRepoTransferApiResponse);

                        // A 429 status starts rate limiting on every token used for this request.
                        // Any other status is returned unchanged.
                        if (rejectRepoTransferApiResponse.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVarLoop in tokenBaseLocalVars)
                                tokenLocalVarLoop.BeginRateLimit();
                        }

                        return rejectRepoTransferApiResponse;
                    }
                }
            }
            catch (Exception e)
            {
                OnErrorRejectRepoTransferDefaultImplementation(e, "/repos/{owner}/{repo}/transfer/reject", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRejectRepoTransfer(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoAddCollaborator(string owner, string repo, string collaborator, Option<AddCollaboratorOption> body)
        {
            // Each required string is checked in order, so when several are null the first one,
            // owner, is named in the exception.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            if (collaborator == null)
                throw new System.ArgumentNullException(nameof(collaborator));

            // An unset body passes. Only a body that is set with a null value throws. For example,
            // default(Option) is accepted, but an option that wraps null is rejected.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoAddCollaboratorDefaultImplementation(IRepoAddCollaboratorApiResponse apiResponseLocalVar, string owner, string repo, string collaborator, Option<AddCollaboratorOption> body)
        {
            // Uses the same elapsed-time calculation as the other after-hooks. The collaborator
            // and body arguments are not used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void OnErrorRepoAddCollaboratorDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string collaborator, Option<AddCollaboratorOption> body)
        {
            // Logs only the exception with a fixed message. The other parameters reach this hook
            // but are not used.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add or Update a collaborator to a repository
        /// Returns null when the call throws; a non-success status still comes back as a response.
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoAddCollaboratorApiResponse</returns>
        public async Task<IRepoAddCollaboratorApiResponse> RepoAddCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, Option<AddCollaboratorOption> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Passes the body Option through unchanged, so an unset body stays unset and no
                // request content is sent.
                return await RepoAddCollaboratorAsync(owner, repo, collaborator, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Exceptions from validation, token lookup, sending or cancellation all become a
                // null result here.
                return null;
            }
        }

        /// <summary>
        /// Add or Update a collaborator to a repository
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RepoAddCollaboratorApiResponse</returns>
        public async Task<IRepoAddCollaboratorApiResponse> RepoAddCollaboratorAsync(string owner, string repo, string collaborator, Option<AddCollaboratorOption> body = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new();

            try
            {
                // Checks all three path strings and the body before the request message is
                // created, so nothing is sent if an argument is invalid.
                ValidateRepoAddCollaborator(owner, repo, collaborator, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The collaborator placeholder is the third segment to fill. For a root base
                    // address, owner "me", repo "proj" and collaborator "bob" give
                    // "/repos/me/proj/collaborators/bob".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/collaborators/{collaborator}" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/collaborators/{{collaborator}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The collaborator name is escaped like owner and repo, so a name containing
                    // "/" cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bcollaborator%7D", Uri.EscapeDataString(collaborator.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Content is attached only when the caller set a body. Otherwise the PUT goes
                    // out without content.
                    if (body.IsSet)
                    {
                        // A value that is a Stream at runtime is sent as raw bytes. Anything else
                        // is serialized to JSON with the shared options and sent as a string.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new System.Net.Http.StreamContent(stream)
                            : new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    List<TokenBase> tokenBaseLocalVars = new();

                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar);
                    tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // Lists the candidate content types. ClientUtils.SelectHeaderContentType
                    // chooses one of them for the body.
                    string[] contentTypeLocalVars = new string[] {
                        "application/json",
                        "text/plain"
                    };

                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypeLocalVars);
                    // Sets the chosen type only when there is content. Without a body the request
                    // carries no Content-Type, and any type on the content is replaced.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // The method is set after content and headers are ready, just before the send
                    // time is recorded.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoAddCollaboratorApiResponse repoAddCollaboratorApiResponse = new(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<RepoAddCollaboratorApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/collaborators/{collaborator}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoAddCollaboratorDefaultImplementation(repoAddCollaboratorApiResponse, owner, repo, collaborator, body);

                        Events.ExecuteOnRepoAddCollaborator(repoAddCollaboratorApiResponse);

                        // On 429 each collected token begins its rate-limit period. This happens
                        // after the event is raised, and the response is still returned.
                        if (repoAddCollaboratorApiResponse.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenLocalVarLoop in tokenBaseLocalVars)
                                tokenLocalVarLoop.BeginRateLimit();
                        }

                        return repoAddCollaboratorApiResponse;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the template, the path built so far and all arguments to the error hook.
                // If validation failed, the path is still the builder's default.
                OnErrorRepoAddCollaboratorDefaultImplementation(e, "/repos/{owner}/{repo}/collaborators/{collaborator}", uriBuilderLocalVar.Path, owner, repo, collaborator, body);
                Events.ExecuteOnErrorRepoAddCollaborator(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoAddPushMirror(string owner, string repo, Option<CreatePushMirrorOption> body)
        {
            // Same null checks as the collaborator call, without the collaborator argument.
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));

            // As before, a set body holding null is rejected, while an unset body passes.
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoAddPushMirrorDefaultImplementation(IRepoAddPushMirrorApiResponse apiResponseLocalVar, string owner, string repo, Option<CreatePushMirrorOption> body)
        {
            // Computes elapsed seconds from the response timestamps, as in the other after-hooks.
            // The owner, repo and body arguments are not used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void OnErrorRepoAddPushMirrorDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreatePushMirrorOption> body)
        {
            // Logs the exception with the shared fixed message. The path and argument parameters
            // are not used.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// add a push mirror to the repository
        /// Returns null when the call throws; a non-success status still comes back as a response.
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoAddPushMirrorApiResponse</returns>
        public async Task<IRepoAddPushMirrorApiResponse> RepoAddPushMirrorOrDefaultAsync(string owner, string repo, Option<CreatePushMirrorOption> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaits the request method and hands back its response unchanged, including
                // responses with non-success status codes.
                return await RepoAddPushMirrorAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception thrown by the call becomes null. The exception itself is not
                // returned to the caller.
                return null;
            }
        }
    }
}
