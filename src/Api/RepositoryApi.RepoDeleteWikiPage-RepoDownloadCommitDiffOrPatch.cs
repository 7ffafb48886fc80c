/*
 * Builds and sends authenticated HTTP requests for repository operations: deleting a wiki page,
 * dismissing a pull request review, fetching a commit diff or patch, and wrapping a pull request
 * diff or patch fetch. Each full operation runs the same pipeline. A Validate method rejects null
 * arguments, and the Async method fills a path template from HttpClient.BaseAddress. It then
 * attaches tokens from ApiKeyProvider and BasicTokenProvider and sends through the shared
 * HttpClient. The reply is wrapped in a typed response, and the After logging hook and the Events
 * callback run in that order. A 429 status starts the rate limit on every token used for that
 * request. Failures go to the OnError hook and the Events error callback before being rethrown,
 * and the OrDefault wrappers turn any exception into null.
 */
#nullable enable
using Mivaza.Net.Client;
using Mivaza.Net.Model;

using Microsoft.Extensions.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Specialized;
using System.Web;


namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <returns></returns>
        private void OnErrorRepoDeleteWikiPageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string pageName)
        {
            // Called from the catch block of RepoDeleteWikiPageAsync before the error event fires
            // and the exception is rethrown, so anything logged here does not stop the exception
            // from propagating.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a wiki page
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <returns></returns>
        public async Task<IRepoDeleteWikiPageApiResponse?> RepoDeleteWikiPageOrDefaultAsync(string owner, string repo, string pageName, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps RepoDeleteWikiPageAsync so that any exception becomes a null result, whether
            // it comes from validation, token fetching, the HTTP send or cancellation through
            // OperationCanceledException; the caller cannot tell these causes apart from the null.
            try
            {
                // By the time an exception reaches this catch, the inner call has already logged
                // it and raised the error event.
                return await RepoDeleteWikiPageAsync(owner, repo, pageName, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends DELETE to /repos/{owner}/{repo}/wiki/page/{pageName} and returns the wrapped
        /// response whatever its status code, since the only status checked here is 429; exceptions
        /// from validation, token fetching or the send are logged, reported and rethrown by the
        /// catch below.
        /// </summary>
        public async Task<IRepoDeleteWikiPageApiResponse> RepoDeleteWikiPageAsync(string owner, string repo, string pageName, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch can report its Path; if validation fails before
            // the path is built, the builder still holds its default path "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an ArgumentNullException is also logged and
                // sent to the error event before it is rethrown.
                ValidateRepoDeleteWikiPage(owner, repo, pageName);
                // The request message is disposed when this block ends, which is after the
                // response wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // Scheme, host and port are copied from HttpClient.BaseAddress, which must be
                    // set; the null-forgiving operator only silences the compiler, so a missing
                    // base address throws NullReferenceException here and lands in the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // A root base path takes the template as is, and any other base path is
                    // prefixed to it, e.g. a base address path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/wiki/page/{pageName}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/repos/{owner}/{repo}/wiki/page/{pageName}" : HttpClient.BaseAddress!.AbsolutePath + "/repos/{owner}/{repo}/wiki/page/{pageName}";
                    // The UriBuilder.Path setter stores the braces escaped, which is why
                    // placeholders are matched as %7Bowner%7D; Uri.EscapeDataString turns a slash
                    // in a value into %2F so it cannot add a segment, e.g. owner alice, repo
                    // notes, pageName Home give /repos/alice/notes/wiki/page/Home.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7BpageName%7D", Uri.EscapeDataString(pageName.ToString()));

                    // ParseQueryString on an empty string gives an empty collection whose ToString
                    // yields a URL-encoded query; the tokens applied with UseInQuery below add
                    // their entries to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);






                    // Every token attached to this request is kept in this list so that a 429
                    // response can start the rate limit on all of them.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    // Each provider call is awaited in turn with the caller's cancellation token;
                    // a failing or cancelled fetch ends in the catch below and nothing is sent.
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar0 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    // The first three keys are applied through UseInHeader; the next three go
                    // through UseInQuery together with the builder and the shared query
                    // collection.
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    // After each UseInQuery call the builder's Query is rebuilt from the whole
                    // collection, so it holds every parameter added so far.
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // This key name differs only in case from the one applied with UseInHeader
                    // above; the two are fetched, applied and collected separately.
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is read from the builder only after the last Query update,
                    // because Uri is immutable and later builder changes would not reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token is fetched and applied after the URI is fixed, and it joins
                    // the list so it also enters the rate limit on a 429.
                    Mivaza.Net.Client.BasicToken basicTokenLocalVar6 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar6);
                    basicTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar, "");










                    // No body, Accept header or Content-Type header is set for this DELETE.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken immediately before SendAsync, so the elapsed time logged by the After
                    // hook is measured from this moment.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block exits; its body is read into a
                    // string first, and that string is passed to the wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is buffered as text, regardless of the status code.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

#pragma warning disable CS0618 // Type or member is obsolete
                        RepoDeleteWikiPageApiResponse apiResponseLocalVar = new RepoDeleteWikiPageApiResponse(LoggerFactory.CreateLogger<RepoDeleteWikiPageApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/wiki/page/{pageName}", requestedAtLocalVar, _jsonSerializerOptions);
#pragma warning restore CS0618 // Type or member is obsolete
                        // After the response arrives, the steps run in a fixed order: the After
                        // logging hook, then the Events success callback, then the 429 check, then
                        // the return.
                        AfterRepoDeleteWikiPageDefaultImplementation(apiResponseLocalVar, owner, repo, pageName);

                        // Raised for every response that reaches this point, error statuses
                        // included, since no exception is thrown for them here.
                        Events.ExecuteOnRepoDeleteWikiPage(apiResponseLocalVar);

                        // Only 429 triggers the rate limit; any other status is returned to the
                        // caller just like a success.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Each collected token, the basic token included, gets BeginRateLimit.
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The path argument shows how far the URI got: "/" if the failure came before the
                // path was built, otherwise the path with the arguments already substituted.
                OnErrorRepoDeleteWikiPageDefaultImplementation(e, "/repos/{owner}/{repo}/wiki/page/{pageName}", uriBuilderLocalVar.Path, owner, repo, pageName);
                Events.ExecuteOnErrorRepoDeleteWikiPage(e);
                // A bare throw keeps the original stack trace, and the OrDefault wrapper relies on
                // the exception reaching it in order to return null.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected, each with an ArgumentNullException naming the argument, so empty
        /// strings pass; index and id are long values and are not checked here.
        /// </summary>
        private void ValidateRepoDismissPullReview(string owner, string repo, DismissPullReviewOptions body)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            if (repo == null)
                throw new ArgumentNullException("repo");

            if (body == null)
                throw new ArgumentNullException("body");
        }

        /// <summary>
        /// Logs the response from the RepoDismissPullReview event.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoDismissPullReviewDefaultImplementation(IRepoDismissPullReviewApiResponse apiResponseLocalVar, string owner, string repo, long index, long id, DismissPullReviewOptions body)
        {
            // Logs the elapsed seconds left-aligned in nine characters, then the status code and
            // the path template; Microsoft.Extensions.Logging fills placeholders by their order of
            // appearance, so {3} receives the third argument, Path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoDismissPullReviewDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id, DismissPullReviewOptions body)
        {
            // Called from the catch in RepoDismissPullReviewAsync with the path template and the
            // path built so far; only the exception and a fixed message are written to the log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Dismiss a review for a pull request
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <returns>An instance of IRepoDismissPullReviewApiResponse</returns>
        public async Task<IRepoDismissPullReviewApiResponse?> RepoDismissPullReviewOrDefaultAsync(string owner, string repo, long index, long id, DismissPullReviewOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Like the other OrDefault wrappers, this turns any exception into null, including
            // ArgumentNullException for a null body; a 429 still comes back as a response, because
            // only exceptions become null.
            try
            {
                return await RepoDismissPullReviewAsync(owner, repo, index, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Dismiss a review for a pull request
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="body"></param>
        /// <returns>Task of IRepoDismissPullReviewApiResponse</returns>
        public async Task<IRepoDismissPullReviewApiResponse> RepoDismissPullReviewAsync(string owner, string repo, long index, long id, DismissPullReviewOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same steps as RepoDeleteWikiPageAsync; the differences are the
            // serialized body, the Content-Type and Accept headers, and the POST method.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoDismissPullReview(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // Under a root base address, owner alice, repo notes, index 7 and id 42 give
                    // /repos/alice/notes/pulls/7/reviews/42/dismissals.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/dismissals" : HttpClient.BaseAddress!.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/dismissals";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The numeric index and id are turned into text with ToString before escaping,
                    // e.g. 7 becomes "7".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);







                    // A body that is a Stream at run time is sent as raw stream content; anything
                    // else is serialized to JSON with the shared options. StringContent starts out
                    // with a text/plain content type, which the Content-Type step below replaces.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream bodyStreamLocalVar ? new StreamContent(bodyStreamLocalVar) : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    // All seven tokens are fetched, applied and collected exactly as in
                    // RepoDeleteWikiPageAsync, with three keys in headers, three in the query and
                    // the basic token last.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar0 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after the last query token has been applied, so every query
                    // parameter is part of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Mivaza.Net.Client.BasicToken basicTokenLocalVar6 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar6);
                    basicTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar, "");

                    // ClientUtils.SelectHeaderContentType chooses from the two listed types; a
                    // null result leaves the content type that the content object already set.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] {
                        "application/json",
            "text/plain"
                    });

                    // The header is replaced only when a type was chosen and there is content to
                    // carry it.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }
                    // Requests JSON in the response; the Accept header is added only when
                    // SelectHeaderAccept returns a value.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });

                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // POST to the dismissals endpoint, with the serialized options as the request
                    // body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // As in the other calls, this start time is taken just before the send so the
                    // logged duration covers sending and reading.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

#pragma warning disable CS0618 // Type or member is obsolete
                        // As with the delete call, the wrapper is given the template path, the
                        // buffered body text and the shared serializer options.
                        RepoDismissPullReviewApiResponse apiResponseLocalVar = new RepoDismissPullReviewApiResponse(LoggerFactory.CreateLogger<RepoDismissPullReviewApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/dismissals", requestedAtLocalVar, _jsonSerializerOptions);
#pragma warning restore CS0618 // Type or member is obsolete
                        AfterRepoDismissPullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, id, body);

                        Events.ExecuteOnRepoDismissPullReview(apiResponseLocalVar);

                        // A 429 marks all seven collected tokens as rate-limited before the
                        // response is returned.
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
            catch (Exception e)
            {
                // The body object is forwarded to the error hook along with the template, the path
                // built so far and the other arguments, and then the error event fires.
                OnErrorRepoDismissPullReviewDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/dismissals", uriBuilderLocalVar.Path, owner, repo, index, id, body);
                Events.ExecuteOnErrorRepoDismissPullReview(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects null for each of the four strings; the content of sha and diffType is not
        /// checked, so any non-null text is placed into the path.
        /// </summary>
        private void ValidateRepoDownloadCommitDiffOrPatch(string owner, string repo, string sha, string diffType)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            if (repo == null)
                throw new ArgumentNullException("repo");

            if (sha == null)
                throw new ArgumentNullException("sha");

            if (diffType == null)
                throw new ArgumentNullException("diffType");
        }

        /// <summary>
        /// Logs the response from the RepoDownloadCommitDiffOrPatch event.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">SHA of the commit to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <returns></returns>
        private void AfterRepoDownloadCommitDiffOrPatchDefaultImplementation(IRepoDownloadCommitDiffOrPatchApiResponse apiResponseLocalVar, string owner, string repo, string sha, string diffType)
        {
            // Uses the same message layout as the other After hooks: elapsed seconds, status code
            // and path template, with placeholders filled by position.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">SHA of the commit to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <returns></returns>
        private void OnErrorRepoDownloadCommitDiffOrPatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha, string diffType)
        {
            // Runs in the catch of RepoDownloadCommitDiffOrPatchAsync before the error event and
            // the rethrow.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a commit's diff or patch 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">SHA of the commit to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <returns>An instance of IRepoDownloadCommitDiffOrPatchApiResponse</returns>
        public async Task<IRepoDownloadCommitDiffOrPatchApiResponse?> RepoDownloadCommitDiffOrPatchOrDefaultAsync(string owner, string repo, string sha, string diffType, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null for any exception from RepoDownloadCommitDiffOrPatchAsync, including
            // ArgumentNullException from validation and cancellation.
            try
            {
                return await RepoDownloadCommitDiffOrPatchAsync(owner, repo, sha, diffType, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get a commit's diff or patch 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">SHA of the commit to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <returns>Task of IRepoDownloadCommitDiffOrPatchApiResponse</returns>
        public async Task<IRepoDownloadCommitDiffOrPatchApiResponse> RepoDownloadCommitDiffOrPatchAsync(string owner, string repo, string sha, string diffType, System.Threading.CancellationToken cancellationToken = default)
        {
            // Sends a GET for a commit in diff or patch form, using the same path, token and
            // rate-limit steps as the other Async methods in this class.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoDownloadCommitDiffOrPatch(owner, repo, sha, diffType);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    // sha and diffType share one path segment joined by the dot in the template;
                    // owner alice, repo notes, sha abc123 and diffType patch give
                    // /repos/alice/notes/git/commits/abc123.patch.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/commits/{sha}.{diffType}" : HttpClient.BaseAddress!.AbsolutePath + "/repos/{owner}/{repo}/git/commits/{sha}.{diffType}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", Uri.EscapeDataString(sha.ToString()));
                    // Each value is substituted and escaped separately; the dot between them comes
                    // from the template, not from either argument.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7BdiffType%7D", Uri.EscapeDataString(diffType.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);






                    // The same seven tokens are gathered here, in the same order and placement as
                    // in the other Async methods.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar0 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    Mivaza.Net.Client.BasicToken basicTokenLocalVar6 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar6);
                    basicTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only text/plain is offered in Accept, and no body or Content-Type is set for
                    // this GET.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {
                "text/plain"                    });

                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The diff or patch text is read whole into memory as a string before the
                        // wrapper is built.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

#pragma warning disable CS0618 // Type or member is obsolete
                        RepoDownloadCommitDiffOrPatchApiResponse apiResponseLocalVar = new RepoDownloadCommitDiffOrPatchApiResponse(LoggerFactory.CreateLogger<RepoDownloadCommitDiffOrPatchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/commits/{sha}.{diffType}", requestedAtLocalVar, _jsonSerializerOptions);
#pragma warning restore CS0618 // Type or member is obsolete
                        AfterRepoDownloadCommitDiffOrPatchDefaultImplementation(apiResponseLocalVar, owner, repo, sha, diffType);

                        Events.ExecuteOnRepoDownloadCommitDiffOrPatch(apiResponseLocalVar);

                        // As elsewhere, only a 429 starts the rate limit on every collected token;
                        // other statuses are returned unchanged.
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
            catch (Exception e)
            {
                // On failure the template, the partly or fully filled path and all four arguments
                // go to the error hook, then the error event fires and the exception is rethrown.
                OnErrorRepoDownloadCommitDiffOrPatchDefaultImplementation(e, "/repos/{owner}/{repo}/git/commits/{sha}.{diffType}", uriBuilderLocalVar.Path, owner, repo, sha, diffType);
                Events.ExecuteOnErrorRepoDownloadCommitDiffOrPatch(e);
                throw;
            }
        }

        /// <summary>
        /// owner, repo and diffType are checked for null; index is a long and binary is an
        /// Option&lt;bool&gt;, so neither goes through a null check here.
        /// </summary>
        private void ValidateRepoDownloadPullDiffOrPatch(string owner, string repo, string diffType)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            if (repo == null)
                throw new ArgumentNullException("repo");

            if (diffType == null)
                throw new ArgumentNullException("diffType");
        }

        /// <summary>
        /// Logs the response from the RepoDownloadPullDiffOrPatch event.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <param name="binary">whether to output a binary diff (optional)</param>
        /// <returns></returns>
        private void AfterRepoDownloadPullDiffOrPatchDefaultImplementation(IRepoDownloadPullDiffOrPatchApiResponse apiResponseLocalVar, string owner, string repo, long index, string diffType, Option<bool> binary)
        {
            // Logs the duration, status code and path template in the same layout as the other
            // After hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <param name="binary">whether to output a binary diff (optional)</param>
        /// <returns></returns>
        private void OnErrorRepoDownloadPullDiffOrPatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, string diffType, Option<bool> binary)
        {
            // Receives the exception from the pull diff request together with the template and the
            // path built so far, and logs the exception with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a pull request diff or patch 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="diffType">whether the output is diff or patch</param>
        /// <param name="binary">whether to output a binary diff (optional)</param>
        /// <returns>An instance of IRepoDownloadPullDiffOrPatchApiResponse</returns>
        public async Task<IRepoDownloadPullDiffOrPatchApiResponse?> RepoDownloadPullDiffOrPatchOrDefaultAsync(string owner, string repo, long index, string diffType, Option<bool> binary = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Forwards binary unchanged, so an omitted argument passes default(Option<bool>) on to
            // the Async call; any exception from that call becomes null here.
            try
            {
                return await RepoDownloadPullDiffOrPatchAsync(owner, repo, index, diffType, binary, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
