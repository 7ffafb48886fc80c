/*
 * Sends PATCH requests that edit a repository's git hook, webhook or pull request, and holds the
 * helpers for release edits: argument validation, response logging, error logging and a wrapper
 * that returns null. Each ...Async method validates its arguments, builds an absolute URI from
 * HttpClient.BaseAddress and a route template, serializes the optional body, attaches keys from
 * ApiKeyProvider and BasicTokenProvider as headers or query parameters, sends the request and
 * wraps the reply in a typed response. After a reply it logs through the After... helper, raises
 * the matching Events callback and, on status 429, starts rate limiting on every token it used. An
 * exception inside the request flow is logged by the OnError... helper, raised through Events and
 * rethrown, and each ...OrDefaultAsync wrapper turns that rethrow into null. HttpClient, the key
 * providers, Logger, LoggerFactory, Events and _jsonSerializerOptions are shared by all of these
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.IO;
using System.Net.Http.Headers;
using System.Collections.Specialized;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <exception cref="HttpRequestException">Non successful response.</exception>
        /// <exception cref="TaskCanceledException">The request took too long, or was cancelled by the server.</exception>
        /// <exception cref="RateLimitException">Rate Limit has been reached for this operation.</exception>
        /// <exception cref="Exception">A server-side error occurred.</exception>
        /// <returns><see cref="IRepoEditGitHookApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditGitHookApiResponse> RepoEditGitHookAsync(string owner, string repo, string id, Option<EditGitHookOption> body = default, CancellationToken cancellationToken = default)
        {
            // Created before the try block so that the catch can pass uriBuilderLocalVar.Path to
            // the error helper; if validation throws, that path is still the UriBuilder default
            // rather than a route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any request object exists, so an ArgumentNullException
                // from it goes straight to the catch below, where it is logged, raised through
                // Events and rethrown.
                ValidateRepoEditGitHook(owner, repo, id, body);

                // The request message is disposed when this block ends, which also disposes any
                // body content attached to it, including a caller's stream wrapped in
                // StreamContent.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from the base address so that the finished
                    // URI is absolute and is sent as is, without HttpClient resolving a relative
                    // path against BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of "/" is dropped to avoid a doubled slash; otherwise it
                    // prefixes the route, so a base address ending in /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/hooks/git/{id}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/git/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/git/{id}";
                    // Assigning Path through UriBuilder percent-encodes the braces, so the
                    // placeholders read back as %7Bowner%7D; the value is escaped with
                    // EscapeDataString first, so an owner "my org" becomes my%20org in the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The id here is a string, so ToString returns it unchanged; for owner "o",
                    // repo "r" and id "pre-receive" the path becomes
                    // /repos/o/r/hooks/git/pre-receive.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    // Parsing an empty string yields an empty HttpUtility query collection; the
                    // query-key tokens below add their entries to it, and its ToString produces
                    // the encoded query text.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Option separates an unset body from a set one: when unset, no Content is
                    // attached, and the Content-Type step further down is skipped as well.
                    if (body.IsSet)
                    {
                        // A body that is already a Stream is sent raw; anything else is serialized
                        // to JSON text with the shared serializer options.
                        httpRequestMessageLocalVar.Content = ((body.Value as object) is System.IO.Stream stream)
                            ? new StreamContent(stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }


                    // Keeps every token applied to this request so that a 429 reply can start rate
                    // limiting on each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys are fetched in turn, each await honouring the
                    // cancellation token, and are written as request headers.
                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys go into the query collection rather than the headers.
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is reassigned after each key so the builder always holds the full
                    // accumulated query; only the value present when RequestUri is set on the
                    // request is sent.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is fixed only after the last query key has been added; later
                    // steps touch headers alone.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is fetched and applied as a header after the URI is set,
                    // because it does not change the query.
                    BasicToken basicTokenLocalVarAuthorizationHeader = await BasicTokenProvider.GetAsync("",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarAuthorizationHeader);
                    basicTokenLocalVarAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    string contentType = ClientUtils.SelectHeaderContentType(new string[]
                    {
                            "application/json",
                            "text/plain"
                    });
                    // Without a body there is no Content object to carry the header, so
                    // Content-Type is set only when both a selected type and a body exist; this
                    // replaces the default type StringContent gives itself.
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                    }


                    string accept = ClientUtils.SelectHeaderAccept(new string[]
                    {
                            "application/json"
                    });
                    // The Accept header is added only when a value comes back from the selection.
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // Taken just before sending; the response stores it as RequestedAt, and the
                    // After... helper subtracts it from DownloadedAt, so a reply 250 ms later logs
                    // 0.25 seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync receives the cancellation token, so a cancelled call throws here
                    // and goes through the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string before the using block disposes the
                        // response, so the returned wrapper never depends on an open stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the filled path, is handed to the response, so
                        // every call to this endpoint logs and reports the same path value.
                        var apiResponseLocalVar = new RepoEditGitHookApiResponse(LoggerFactory.CreateLogger<RepoEditGitHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/git/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before Events subscribers see the response, so the log
                        // entry exists even if a subscriber throws.
                        AfterRepoEditGitHookDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnRepoEditGitHook(apiResponseLocalVar);

                        // A 429 does not throw here: rate limiting starts on every collected token
                        // and the response is still returned to the caller like any other status.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tk in tokenBaseLocalVars)
                                tk.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The template identifies the endpoint and the builder path shows how far URI
                // building got; both go to the error helper before Events subscribers are told.
                OnErrorRepoEditGitHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/git/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorRepoEditGitHook(e);
                // A bare throw keeps the original exception and stack trace for the caller or for
                // an ...OrDefaultAsync wrapper.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEditHook(string owner, string repo, Option<EditHookOption> body)
        {
            // owner and repo are required and only null is rejected; an empty string passes and is
            // placed into the path as an empty segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset body is allowed, but a body marked as set with a null value throws; the id
            // is a long and needs no check.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        private void AfterRepoEditHookDefaultImplementation(IRepoEditHookApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<EditHookOption> body)
        {
            // Writes the elapsed seconds between RequestedAt and DownloadedAt together with the
            // status code as an information entry; it runs for every reply, successful or not.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        private void OnErrorRepoEditHookDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long id, Option<EditHookOption> body)
        {
            // Logs the exception with a fixed message at error level; the caller rethrows
            // afterwards, so this only records the failure.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="IRepoEditHookApiResponse"/>? wrapped in a <seealso cref="Task{IRepoEditHookApiResponse}"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditHookApiResponse> RepoEditHookOrDefaultAsync(string owner, string repo, long id, Option<EditHookOption> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoEditHookAsync and turns any exception, including validation failures and
            // cancellation, into a null result.
            try
            {
                // Non-success statuses such as 404 or 429 do not throw in the inner method, so
                // they come back as a response here, not as null.
                return await RepoEditHookAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The inner method has already logged the exception and raised its error event
                // before rethrowing, so returning null drops only the exception object itself.
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <exception cref="HttpRequestException">Non successful response.</exception>
        /// <exception cref="TaskCanceledException">The request took too long, or was cancelled by the server.</exception>
        /// <exception cref="RateLimitException">Rate Limit has been reached for this operation.</exception>
        /// <exception cref="Exception">A server-side error occurred.</exception>
        /// <returns><see cref="IRepoEditHookApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditHookApiResponse> RepoEditHookAsync(string owner, string repo, long id, Option<EditHookOption> body = default, CancellationToken cancellationToken = default)
        {
            // Same flow as the git hook edit, but the hook id is a long and the route has no git
            // segment.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // This validator checks owner, repo and body only; no id check is needed because a
                // long cannot be null.
                ValidateRepoEditHook(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For owner "o", repo "r" and id 42 with a base path of "/", the finished path
                    // is /repos/o/r/hooks/42.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // long.ToString gives plain digits for non-negative ids, so escaping changes
                    // nothing for ids such as 42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    if (body.IsSet)
                    {
                        // The body is serialized once here, before any key is fetched, so a
                        // serialization failure is reported before the key providers are called.
                        httpRequestMessageLocalVar.Content = ((body.Value as object) is System.IO.Stream stream)
                            ? new StreamContent(stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }


                    // Every token below, header, query or basic, is added to this list before it
                    // is applied.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // From here on the URI is frozen; the basic token only adds a header.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVarAuthorizationHeader = await BasicTokenProvider.GetAsync("",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarAuthorizationHeader);
                    basicTokenLocalVarAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    string contentType = ClientUtils.SelectHeaderContentType(new string[]
                    {
                            "application/json",
                            "text/plain"
                    });
                    // Both JSON and plain text are offered as content types for this endpoint, as
                    // in the git hook edit.
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                    }


                    string accept = ClientUtils.SelectHeaderAccept(new string[]
                    {
                            "application/json"
                    });
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    }

                    // The method is given as a string, and it is the last property set before
                    // sending.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The request message stays alive until after the response wrapper is built,
                    // because the wrapper receives both messages.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built with its own logger from LoggerFactory and the
                        // shared serializer options, so it can read the stored content later.
                        var apiResponseLocalVar = new RepoEditHookApiResponse(LoggerFactory.CreateLogger<RepoEditHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoEditHookDefaultImplementation(apiResponseLocalVar, owner, repo, id, body);

                        Events.ExecuteOnRepoEditHook(apiResponseLocalVar);

                        // Status 429 starts rate limiting on all six API keys and the basic token,
                        // whichever of them carried a value.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tk in tokenBaseLocalVars)
                                tk.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The path given to the error helper is the partly built one, or the default if
                // validation threw first.
                OnErrorRepoEditHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/{id}", uriBuilderLocalVar.Path, owner, repo, id, body);
                Events.ExecuteOnErrorRepoEditHook(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEditPullRequest(string owner, string repo, Option<EditPullRequestOption> body)
        {
            // Rejects a null owner or repo before any network work is done; the pull request index
            // is a long and is not checked.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A body left unset is fine and results in a request with no content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void AfterRepoEditPullRequestDefaultImplementation(IRepoEditPullRequestApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<EditPullRequestOption> body)
        {
            // Information entry written after each pull request edit reply, with the elapsed
            // seconds and the status code; it does not inspect the body.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        private void OnErrorRepoEditPullRequestDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long index, Option<EditPullRequestOption> body)
        {
            // Called from the catch of the pull request edit before its error event; it only
            // writes the exception to the log.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to edit</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="IRepoEditPullRequestApiResponse"/>? wrapped in a <seealso cref="Task{IRepoEditPullRequestApiResponse}"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditPullRequestApiResponse> RepoEditPullRequestOrDefaultAsync(string owner, string repo, long index, Option<EditPullRequestOption> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoEditPullRequestAsync so that a failed call yields null instead of an
            // exception.
            try
            {
                return await RepoEditPullRequestAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result cannot tell a validation failure from a network failure or a
                // cancellation; callers that need the reason must call RepoEditPullRequestAsync
                // directly.
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to edit</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <exception cref="HttpRequestException">Non successful response.</exception>
        /// <exception cref="TaskCanceledException">The request took too long, or was cancelled by the server.</exception>
        /// <exception cref="RateLimitException">Rate Limit has been reached for this operation.</exception>
        /// <exception cref="Exception">A server-side error occurred.</exception>
        /// <returns><see cref="IRepoEditPullRequestApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditPullRequestApiResponse> RepoEditPullRequestAsync(string owner, string repo, long index, Option<EditPullRequestOption> body = default, CancellationToken cancellationToken = default)
        {
            // Same request pipeline as the hook edits; only the route, the index parameter, the
            // validator and the offered content types differ.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoEditPullRequest(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For owner "o", repo "r" and index 12 with a base path of "/", this yields
                    // /repos/o/r/pulls/12 once the placeholders are replaced.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The placeholder here is index rather than id; its escaped form %7Bindex%7D
                    // must match the template exactly or it stays in the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // With no body set the PATCH goes out without content, and no Content-Type
                    // header is written.
                    if (body.IsSet)
                    {
                        httpRequestMessageLocalVar.Content = ((body.Value as object) is System.IO.Stream stream)
                            ? new StreamContent(stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }


                    // The token list is collected per request, so rate limiting is started only
                    // for the tokens this call actually fetched.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenLocalVarX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarX_MIVAZA_OTP);
                    tokenLocalVarX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarAuthorization);
                    tokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarSudo);
                    tokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalVaraccess_token = await ApiKeyProvider.GetAsync("access_token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVaraccess_token);
                    tokenLocalVaraccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVarsudo = await ApiKeyProvider.GetAsync("sudo",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVarsudo);
                    tokenLocalVarsudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalVartoken = await ApiKeyProvider.GetAsync("token",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVartoken);
                    tokenLocalVartoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI now includes any query keys the three query tokens wrote.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenLocalVarAuthorizationHeader = await BasicTokenProvider.GetAsync("",cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarAuthorizationHeader);
                    basicTokenLocalVarAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered as the content type for pull request edits, unlike the
                    // hook edits, which also offer plain text.
                    string contentType = ClientUtils.SelectHeaderContentType(new string[]
                    {
                            "application/json"
                    });
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                    }


                    string accept = ClientUtils.SelectHeaderAccept(new string[]
                    {
                            "application/json"
                    });
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                    // The timestamp is in UTC, so the logged duration does not shift with the
                    // local time zone.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The text is kept raw here; parsing it into a model is left to the
                        // response type, which receives the serializer options.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var apiResponseLocalVar = new RepoEditPullRequestApiResponse(LoggerFactory.CreateLogger<RepoEditPullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The filled index is passed to the logging helper, which does not use it
                        // in its entry.
                        AfterRepoEditPullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnRepoEditPullRequest(apiResponseLocalVar);

                        // Once rate limiting starts, the caller still gets the 429 response object
                        // to inspect.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tk in tokenBaseLocalVars)
                                tk.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error helper gets the pull request route template and the partly built path,
                // then the exception goes to subscribers and is rethrown.
                OnErrorRepoEditPullRequestDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorRepoEditPullRequest(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoEditRelease(string owner, string repo, Option<EditReleaseOption> body)
        {
            // Same null rules as the other validators: owner and repo must be non-null, and a set
            // body must carry a non-null value.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset body passes, so a release edit may be sent without content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        private void AfterRepoEditReleaseDefaultImplementation(IRepoEditReleaseApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<EditReleaseOption> body)
        {
            // Information entry for release edit replies with the elapsed seconds and the status
            // code, written before any event is raised.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="id"></param>
        /// <param name="body"></param>
        private void OnErrorRepoEditReleaseDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long id, Option<EditReleaseOption> body)
        {
            // Writes the release edit exception at error level with a fixed message; the caller
            // then rethrows it.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="body"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release to edit</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="IRepoEditReleaseApiResponse"/>? wrapped in a <seealso cref="Task{IRepoEditReleaseApiResponse}"/></returns>
        public async System.Threading.Tasks.Task<IRepoEditReleaseApiResponse> RepoEditReleaseOrDefaultAsync(string owner, string repo, long id, Option<EditReleaseOption> body = default, CancellationToken cancellationToken = default)
        {
            // Wraps RepoEditReleaseAsync with the same rule as the other wrappers: any exception
            // becomes null.
            try
            {
                return await RepoEditReleaseAsync(owner, repo, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Because the inner call logs before rethrowing, the failure is still recorded
                // even though the caller only sees null.
                return null;
            }
        }
    }
}
