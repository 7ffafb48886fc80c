/*
 * Builds and sends authenticated GET requests for a repository webhook by id, a repository's issue
 * config, its issue templates and one of its keys by id, and also holds the validation and logging
 * helpers and the null-returning wrapper for the languages call. Each request method follows the
 * same steps: it checks arguments, builds the URI from HttpClient.BaseAddress and a path template,
 * adds credentials from ApiKeyProvider and BasicTokenProvider, sends the request, and wraps the
 * result in a typed response. That response then goes to an After hook, then to the matching
 * Events callback, and on HTTP 429 every token used is flagged. Any exception goes to an OnError
 * hook and error event and is then rethrown. The OrDefault wrappers call the full method and turn
 * every exception into null. State shared with the rest of the partial class includes HttpClient,
 * the token providers, Events, Logger, LoggerFactory and _jsonSerializerOptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;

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
        /// Gets a Hook of a Repository. Gets a webhook by its ID.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetHookApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetHookApiResponse> RepoGetHookAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still read its Path. A
            // new UriBuilder starts with the path "/", so a failure before the path is assigned,
            // such as a null owner, reports "/" to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation sits inside the try, so an ArgumentNullException for a null owner or
                // repo also reaches the error hook and error event before it is rethrown. id is a
                // long and can never be null.
                ValidateRepoGetHook(owner, repo);

                // The request message is disposed when this block exits, whether by return or by
                // exception.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // A root base path is not prefixed, which avoids a leading "//". For example,
                    // a base of "/api/v1" gives "/api/v1/repos/{owner}/{repo}/hooks/{id}", while a
                    // base of "/" gives "/repos/{owner}/{repo}/hooks/{id}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/{id}";
                    // The UriBuilder.Path setter stores the braces in escaped form, so the
                    // placeholder has to be searched for as "%7Bowner%7D" and not "{owner}". The
                    // owner value is escaped with EscapeDataString before it is substituted, so a
                    // value like "a/b" becomes "a%2Fb" instead of adding a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The numeric id is turned into text and substituted last. For example, owner
                    // "o", repo "r" and id 42 give "/repos/o/r/hooks/42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Parsing an empty string gives an empty, writable collection whose ToString
                    // produces an encoded query string. The query-based tokens below add their
                    // parameters to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every token fetched for this request is kept here so that a 429 response can
                    // flag each one of them, header and query tokens alike.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The first three keys are applied as headers and the next three through the
                    // query string. "Sudo" and "sudo" are separate lookups: the first is applied
                    // to a header and the second to the query.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // The same builder and collection are passed in, so the token can add its
                    // parameter to the collection.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is rebuilt from the whole collection after each query token. The
                    // final value therefore holds every parameter added so far, not only the
                    // latest one.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken from the builder only after the last query token has been
                    // applied. Uri is a snapshot, so changes made to the builder after this line
                    // would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty name and applied as a header with
                    // an empty name. It is added to the list as well, so it is flagged on 429 like
                    // the API keys.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] {
                        "application/json"
                    };

                    // SelectHeaderAccept can return null, and in that case no Accept header is
                    // added. Otherwise its result is parsed as a media type, here normally
                    // "application/json".
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A new HttpMethod object is used for GET, and it is set only after all
                    // headers and the URI are in place.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC timestamp is taken just before sending. The response object keeps it
                    // as RequestedAt, and the After hook subtracts it from DownloadedAt to get the
                    // round-trip time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block ends, which is after the
                    // wrapper has been built and returned.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before any hook or event runs, so
                        // the wrapper holds the content as text.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the path template, not the filled-in path, along
                        // with the raw request, response, body text, start time and serializer
                        // options.
                        RepoGetHookApiResponse apiResponseLocalVar = new RepoGetHookApiResponse(LoggerFactory.CreateLogger<RepoGetHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event callbacks. Both run inside the
                        // try, so an exception thrown by either one reaches the catch block and
                        // triggers the error hook and error event.
                        AfterRepoGetHookDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoGetHook(apiResponseLocalVar);

                        // A 429 status is checked only after the hooks and events have seen the
                        // response. In that case all seven collected tokens (six API keys and one
                        // basic token) get BeginRateLimit.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        // Non-success status codes do not throw here. A 404 or 500 is returned as
                        // a normal response, so callers have to check StatusCode themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets the path template and the builder's current path. That path
                // can be partial or still "/" if the failure happened before the path was built.
                OnErrorRepoGetHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoGetHook(e);
                // A bare throw rethrows the original exception with its stack trace, after logging
                // and the error event have run.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected. An empty owner or repo passes and produces a path such as
        /// "/repos//x/issue_config".
        /// </summary>
        private void ValidateRepoGetIssueConfig(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterRepoGetIssueConfigDefaultImplementation(IRepoGetIssueConfigApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // The first argument is the elapsed time in seconds, taken as DownloadedAt minus
            // RequestedAt; a quarter-second round trip gives 0.25. The status code and the path
            // come from the response, and the owner and repo arguments are not used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoGetIssueConfigDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Only the exception is logged, with a fixed message. The path template, built path,
            // owner and repo it receives are not written, and the rethrow is left to the caller.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns the config of an issue template of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetIssueConfigApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetIssueConfigApiResponse> RepoGetIssueConfigOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The full method runs, so its logging, error hook and error event still happen before
            // any failure is turned into null here.
            try
            {
                return await RepoGetIssueConfigAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception becomes null, including argument errors, network failures and
                // cancellation, so a null result does not say which of these happened. A 4xx or
                // 5xx reply is not an exception and still comes back as a response.
                return null;
            }
        }

        /// <summary>
        /// Returns the config of an issue template of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetIssueConfigApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetIssueConfigApiResponse> RepoGetIssueConfigAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in the hook request, the builder stays readable in the catch block and starts
            // with the path "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner or repo throws here, inside the try, so it passes through the error
                // hook and event.
                ValidateRepoGetIssueConfig(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // This path has no id. For example, owner "o" and repo "r" under a root base
                    // give "/repos/o/r/issue_config".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issue_config" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issue_config";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    // Only two placeholders are replaced, since the template has no id segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The token order and header or query placement match the other request
                    // methods: three header keys, three query keys, then the basic token.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is rebuilt after each query token, so all parameters added so far
                    // stay in it.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is captured only after every query parameter has been applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] {
                        "application/json"
                    };

                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time is captured right before the send so the logged duration
                    // covers the whole exchange.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper stores the template "/repos/{owner}/{repo}/issue_config", so
                        // responses for different repositories share one Path value.
                        RepoGetIssueConfigApiResponse apiResponseLocalVar = new RepoGetIssueConfigApiResponse(LoggerFactory.CreateLogger<RepoGetIssueConfigApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issue_config", requestedAtLocalVar, _jsonSerializerOptions);

                        // This hook runs first; if it or the event below throws, the error path
                        // runs and the response is not returned.
                        AfterRepoGetIssueConfigDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGetIssueConfig(apiResponseLocalVar);

                        // On 429, every token gathered for this request is flagged, not only the
                        // one that was used.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // No id is passed to the error hook because this endpoint has none.
                OnErrorRepoGetIssueConfigDefaultImplementation(e, "/repos/{owner}/{repo}/issue_config", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGetIssueConfig(e);
                throw;
            }
        }

        /// <summary>
        /// This check is the same as the issue-config one: only null is refused and empty strings
        /// pass.
        /// </summary>
        private void ValidateRepoGetIssueTemplates(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterRepoGetIssueTemplatesDefaultImplementation(IRepoGetIssueTemplatesApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // The time difference is in seconds and can be fractional. owner and repo are received
            // but not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoGetIssueTemplatesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // The error is only logged here; the request method rethrows it afterwards.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all issue templates of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetIssueTemplatesApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetIssueTemplatesApiResponse> RepoGetIssueTemplatesOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // The full request method is awaited, so its hooks and events run before any
                // exception is caught here.
                return await RepoGetIssueTemplatesAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null return hides the reason for failure, so callers that need to tell
                // cancellation apart from a server or network error should call
                // RepoGetIssueTemplatesAsync directly.
                return null;
            }
        }

        /// <summary>
        /// Returns all issue templates of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetIssueTemplatesApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetIssueTemplatesApiResponse> RepoGetIssueTemplatesAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try for the error hook, and its default path is "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetIssueTemplates(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // For example, a base path of "/api/v1" with owner "o" and repo "r" ends up as
                    // "/api/v1/repos/o/r/issue_templates" after the substitutions below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issue_templates" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issue_templates";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    // The query collection starts empty and only query-based tokens add to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is refreshed after each query token so that none of the earlier
                    // parameters are dropped.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is fixed here, after all query tokens and before the basic
                    // token, which only touches headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] {
                        "application/json"
                    };

                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after the wrapper has been
                    // handed back.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template "/repos/{owner}/{repo}/issue_templates" is passed as the
                        // wrapper's path instead of the concrete URI.
                        RepoGetIssueTemplatesApiResponse apiResponseLocalVar = new RepoGetIssueTemplatesApiResponse(LoggerFactory.CreateLogger<RepoGetIssueTemplatesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issue_templates", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetIssueTemplatesDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGetIssueTemplates(apiResponseLocalVar);

                        // A 429 flags all seven tokens gathered above; other status codes leave
                        // them as they are.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The builder's path is reported as it stands, which may be "/" if validation
                // failed.
                OnErrorRepoGetIssueTemplatesDefaultImplementation(e, "/repos/{owner}/{repo}/issue_templates", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGetIssueTemplates(e);
                throw;
            }
        }

        /// <summary>
        /// Only owner and repo are checked. The id is a long, so any value, including 0 or a
        /// negative number, is sent unchanged.
        /// </summary>
        private void ValidateRepoGetKey(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterRepoGetKeyDefaultImplementation(IRepoGetKeyApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // The round-trip seconds and status are logged; the id argument is received but not
            // used.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoGetKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            // Only the exception and a fixed message are logged; the id and paths are dropped.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a repository&#39;s key by id
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="id">Id of the key to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetKeyApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetKeyApiResponse> RepoGetKeyOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // The id is forwarded unchanged, so the same path
                // "/repos/{owner}/{repo}/keys/{id}" is requested.
                return await RepoGetKeyAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including cancellation through the token, comes back as null
                // instead of an exception.
                return null;
            }
        }

        /// <summary>
        /// Get a repository&#39;s key by id
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="id">Id of the key to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetKeyApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetKeyApiResponse> RepoGetKeyAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in the other request methods, the builder is created before the try so the catch
            // block can report its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // The null checks for owner and repo run inside the try, so their exceptions also
                // reach the error hook and event.
                ValidateRepoGetKey(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // For example, a root base with owner "o", repo "r" and id 7 becomes
                    // "/repos/o/r/keys/7" once the three placeholders are replaced.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/keys/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The id placeholder is replaced last; a negative id such as -1 appears in the
                    // path as "-1".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The tokens are gathered in the same order as the other requests, so a 429
                    // flags the same seven tokens.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // This is the last query rebuild, so the query now holds every parameter from
                    // the three query tokens.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is taken after the last query change, so nothing added to the
                    // builder later reaches this request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    // The basic token only adds a header, so applying it after RequestUri is set
                    // does not change the URI.
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] {
                        "application/json"
                    };

                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken before SendAsync, so the After hook's elapsed time
                    // includes network time and reading the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the keys path template and the serializer options that
                        // are shared with the other calls.
                        RepoGetKeyApiResponse apiResponseLocalVar = new RepoGetKeyApiResponse(LoggerFactory.CreateLogger<RepoGetKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetKeyDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoGetKey(apiResponseLocalVar);

                        // On 429, every token collected for this request has BeginRateLimit called
                        // before the response is returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        // Any status other than 429 is returned without further handling here.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template, the builder's current path, and the owner,
                // repo and id values.
                OnErrorRepoGetKeyDefaultImplementation(e, "/repos/{owner}/{repo}/keys/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoGetKey(e);
                // The exception is rethrown unchanged after the error event has run.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected for owner and repo; empty strings pass.
        /// </summary>
        private void ValidateRepoGetLanguages(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterRepoGetLanguagesDefaultImplementation(IRepoGetLanguagesApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Elapsed seconds and status come from the response; owner and repo are not used in
            // the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoGetLanguagesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // The failure is only logged; the caller rethrows it after this hook and the error
            // event.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get languages and number of bytes of code written
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">Owner of the repo</param>
        /// <param name="repo">Name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoGetLanguagesApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IRepoGetLanguagesApiResponse> RepoGetLanguagesOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception from the full languages request is caught below, after that
                // method's own error hook and event have run.
                return await RepoGetLanguagesAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception becomes null, so callers cannot tell a bad argument, a network
                // error and cancellation apart from the result.
                return null;
            }
        }
    }
}
