/*
 * Sends repository requests for tag protections, tags, teams, topics, pull request merges,
 * upstream merges and migrations over the shared HttpClient, with one async sender per endpoint
 * plus an OrDefault wrapper for some of them. Each sender validates its arguments, builds the URI
 * from the client's base address and a path template, fetches credentials from ApiKeyProvider and
 * BasicTokenProvider and places them in headers or the query string, then sends the request and
 * wraps the reply in an endpoint-specific response object. After a reply, a private logging hook
 * runs, then the matching Events callback, and a 429 status puts every token used into rate
 * limiting. On any exception, a private error hook logs it and an error event fires before the
 * exception is rethrown. The OrDefault wrappers turn any exception into a null result.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Web;
using System.ComponentModel.DataAnnotations;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Http;
using Polly;
using Polly.Timeout;

using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Mivaza.Net.Api;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IRepositoryApi" />
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Gets tag protections for a repository
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoListTagProtectionApiResponse"/></returns>
        public async Task<IRepoListTagProtectionApiResponse> RepoListTagProtectionAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so that the catch can hand its current path
            // to the error hook. If something throws before the path is assigned, that path is
            // still the fresh builder's default rather than the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so any exception it raises also passes through
                // the error hook and the error event before it reaches the caller.
                ValidateRepoListTagProtection(owner, repo);
                // The request message exists only for this block. Everything the caller gets back
                // must already be captured in the response wrapper by the time the block exits.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme come from the base address. Its path is merged
                    // below, and no query or fragment on the base address is carried over, because
                    // the query is rebuilt from the collection alone.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/tag_protections" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/tag_protections";
                    // Each value is escaped with Uri.EscapeDataString before it is substituted, so
                    // a space or slash stays inside one segment: the owner "a b" becomes a%20b.
                    // Calling ToString on a null owner would throw here, and that exception would
                    // go to the catch.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Parsing an empty string yields an empty, writable collection whose ToString
                    // renders an encoded query. This endpoint has no query parameters of its own,
                    // so only credentials placed by UseInQuery can end up in it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // Every token fetched below is collected here. The list is needed only so that
                    // all of the tokens can be marked in the 429 branch after the reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Six API keys are fetched by name, each with the caller's cancellation token:
                    // three go into headers and three into the query. A cancellation while one of
                    // these awaits lands in the catch like any other failure.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);

                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);

                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    // The header key "Sudo" here and the query key "sudo" below are two separate
                    // provider lookups that differ only in case. Each token is applied where its
                    // call places it.
                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);

                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);

                    // UseInQuery is given the request, the builder and the collection. Afterwards
                    // the builder's query is rebuilt from the collection, so the builder reflects
                    // every parameter added so far.
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // The query is refreshed after every query token, not once at the end. This
                    // keeps the builder consistent between steps. Only the last refresh before
                    // RequestUri is read affects what is sent.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);

                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);

                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is read from the builder only here, after all three query
                    // credentials. Anything added to the collection after this line would not
                    // reach the wire.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty name and applied to the headers
                    // with an empty argument. It joins the token list, so a 429 rate-limits it
                    // along with the API keys.
                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);

                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // application/json is the only media type offered.
                    // ClientUtils.SelectHeaderAccept chooses from this list, and a null result
                    // means the request goes out without an Accept header.
                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var _accept = ClientUtils.SelectHeaderAccept(_accepts);

                    if (_accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));
                    }

                    // The method is GET and no content is attached, so no Content-Type header is
                    // set for this endpoint.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken in UTC just before sending and passed to the wrapper.
                    // The after-hook logs DownloadedAt minus this value, so a reply that arrives
                    // 250 ms later is logged as 0.25 seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync is awaited with the caller's token, so cancellation or a transport
                    // failure throws into the catch. A non-success status such as 404 does not
                    // throw; it comes back inside the wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string here, so the text is in hand before
                        // the response message is disposed at the end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives a logger from LoggerFactory, both messages, the raw
                        // text, the unfilled path template rather than the concrete path, the
                        // request time and the shared serializer options.
                        RepoListTagProtectionApiResponse repoListTagProtectionApiResponseLocalVar = new RepoListTagProtectionApiResponse(LoggerFactory.CreateLogger<RepoListTagProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tag_protections", requestedAtLocalVar, _jsonSerializerOptions);

                        // The private hook runs before the public event, so the log line is
                        // written even if an event handler then throws. A throwing handler sends
                        // the call through the catch, so the caller gets that exception instead of
                        // the response.
                        this.AfterRepoListTagProtectionDefaultImplementation(repoListTagProtectionApiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListTagProtection(repoListTagProtectionApiResponseLocalVar);

                        // A 429 is not thrown. Every token collected above gets BeginRateLimit,
                        // and the wrapper is still returned, so the caller decides whether to
                        // retry.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return repoListTagProtectionApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives the template and whatever path the builder holds at the
                // moment of failure, and then the error event fires. The bare throw rethrows the
                // original exception with its stack trace.
                OnErrorRepoListTagProtectionDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/tag_protections", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListTagProtection(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoListTags(string owner, string repo)
        {
            // Only null is rejected. An empty owner or repo passes and produces an empty path
            // segment: an owner of "" and a repo of "x" give /repos//x/tags.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private void AfterRepoListTagsDefaultImplementation(IRepoListTagsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Writes one information line with the elapsed seconds, left-aligned in nine
            // characters, then the status code and the path: a 0.25-second reply with status 200
            // starts "0.25      | 200 |". Nothing else happens after a response by default.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private void OnErrorRepoListTagsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // The default error handling only logs the exception at error level with a fixed
            // message. The exception itself still propagates, because the caller's catch rethrows
            // it after this hook and the error event.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoListTagsApiResponse?> RepoListTagsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from RepoListTagsAsync becomes a null result, including argument
            // errors and cancellation. The error hook and error event have already run inside that
            // call. A 429 or other error status is not an exception, so it returns a normal
            // response.
            try
            {
                return await RepoListTagsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// list tags of a repository
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based)</param>
        /// <param name="limit">page size of results</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoListTagsApiResponse"/></returns>
        public async Task<IRepoListTagsApiResponse> RepoListTagsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // As in every sender here, the builder sits outside the try so that the catch can
            // report its path even when the failure comes from validation.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // ValidateRepoListTags throws ArgumentNullException for a null owner or repo.
                // Because it runs inside the try, that error is logged and raised as an error
                // event before it propagates.
                ValidateRepoListTags(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/tags" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/tags";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // page and limit go into the query only when their Option is set. An unset
                    // Option leaves the parameter out instead of sending a default: page 2 alone
                    // gives page=2, and adding a limit of 50 gives page=2&limit=50. No range check
                    // is made, so 0 or a negative value is sent as given.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The paging parameters are written to the builder before any credential is
                    // added to the collection. Parameters added later follow them in the rendered
                    // query.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Tokens are added to this list in the order they are fetched below. The list
                    // is read only in the 429 branch.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);

                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);

                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);

                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);

                    // access_token is the first key to go into the query. After the paging
                    // parameters, this call is the first to add to the collection.
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);

                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);

                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here. The basic token and the Accept header that follow
                    // only touch request headers, so they do not need the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);

                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var _accept = ClientUtils.SelectHeaderAccept(_accepts);

                    if (_accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));
                    }

                    // GET carries no content, so the paging values travel only in the query string
                    // and no Content-Type is set.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time is taken after all the token awaits. The logged duration
                    // therefore covers the send and the body read, but not the time spent fetching
                    // credentials.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template /repos/{owner}/{repo}/tags is passed instead of the
                        // concrete path, so the wrapper records the unfilled form.
                        RepoListTagsApiResponse repoListTagsApiResponseLocalVar = new RepoListTagsApiResponse(LoggerFactory.CreateLogger<RepoListTagsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tags", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook receives the page and limit Options as the caller
                        // supplied them, still in their set or unset state.
                        this.AfterRepoListTagsDefaultImplementation(repoListTagsApiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoListTags(repoListTagsApiResponseLocalVar);

                        // Only a status of exactly 429 triggers rate limiting. Other error codes,
                        // such as 503, leave the tokens as they were.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return repoListTagsApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook gets the paging Options as well as the template and the partly or
                // fully built path, so a handler could report which page was being fetched.
                OnErrorRepoListTagsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/tags", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListTags(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoListTeams(string owner, string repo)
        {
            // Same null-only rule as the other validators here. This endpoint has no paging or
            // body to check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void AfterRepoListTeamsDefaultImplementation(IRepoListTeamsApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs elapsed seconds, status code and path for the teams reply. The owner and repo
            // are not written.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void OnErrorRepoListTeamsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // The exception is logged at error level with a fixed message. Rethrowing is left to
            // the sender's catch.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoListTeamsApiResponse?> RepoListTeamsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            try
            {
                // Wraps RepoListTeamsAsync and returns null on any exception, cancellation
                // included, so a null result cannot tell a bad argument apart from a network
                // failure.
                return await RepoListTeamsAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List a repository&#39;s teams
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoListTeamsApiResponse"/></returns>
        public async Task<IRepoListTeamsApiResponse> RepoListTeamsAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // The builder is created before the try so that a failure at any step still leaves a
            // path for the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null owner or repo stops the call here, before any token is fetched or any
                // request is sent.
                ValidateRepoListTeams(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/teams" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/teams";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // This endpoint defines no query parameters. The collection exists only so
                    // that the three query credentials have somewhere to go.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);

                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);

                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);

                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);

                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);

                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);

                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI must be taken only after the final query refresh. Moving this line
                    // earlier would drop the credentials added after it.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);

                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var _accept = ClientUtils.SelectHeaderAccept(_accepts);

                    if (_accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));
                    }

                    // GET with no content. The only negotiated header is the Accept header added
                    // above.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the teams template, the start time and the shared
                        // serializer options along with the raw reply text.
                        RepoListTeamsApiResponse repoListTeamsApiResponseLocalVar = new RepoListTeamsApiResponse(LoggerFactory.CreateLogger<RepoListTeamsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/teams", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after-hook logs the timing line. It runs before
                        // Events.ExecuteOnRepoListTeams, so a throwing event handler still leaves
                        // the success log behind.
                        this.AfterRepoListTeamsDefaultImplementation(repoListTeamsApiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListTeams(repoListTeamsApiResponseLocalVar);

                        // On 429, every token fetched for this call is marked, including the basic
                        // token, and the response is still returned.
                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return repoListTeamsApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook and error event run in that order, then the original exception is
                // rethrown unchanged.
                OnErrorRepoListTeamsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/teams", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListTeams(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoListTopics(string owner, string repo)
        {
            // Rejects a null owner or repo with ArgumentNullException. Paging values are not
            // validated.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private void AfterRepoListTopicsDefaultImplementation(IRepoListTopicsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs one line per topics reply: elapsed seconds, status code and path. The paging
            // Options are not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private void OnErrorRepoListTopicsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Error-level log of the exception with a fixed message. The template and paging
            // values passed in are not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoListTopicsApiResponse?> RepoListTopicsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception from RepoListTopicsAsync, cancellation included, becomes null
                // here. The caller sees the error only through the log and the error event.
                return await RepoListTopicsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get list of topics that a repository has
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based)</param>
        /// <param name="limit">page size of results</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoListTopicsApiResponse"/></returns>
        public async Task<IRepoListTopicsApiResponse> RepoListTopicsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try so that the catch can pass its path, whatever
            // stage it reached, to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs before the request message is created, so a null argument never
                // allocates a request.
                ValidateRepoListTopics(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/topics" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/topics";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // An unset page is left out of the query entirely. A page set to 1 is written
                    // as page=1 through ClientUtils.ParameterToString.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    // limit follows the same rule as page. When both are set, the collection keeps
                    // them in this order, so the query reads page=…&limit=….
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The paging query is written to the builder before any credential, so the
                    // builder is already valid if the credential steps add nothing.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The collected tokens are used only in the 429 branch below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);

                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);

                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);

                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);

                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);

                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);

                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is read after the final query refresh so that both the paging
                    // values and the query credentials are included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);

                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] _accepts = new String[] {
                        "application/json"
                    };

                    var _accept = ClientUtils.SelectHeaderAccept(_accepts);

                    if (_accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(_accept));
                    }

                    // GET with no content, so the paging values reach the server only through the
                    // query string.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The topics template, not the filled-in path, is given to the wrapper
                        // along with the start time and the serializer options.
                        RepoListTopicsApiResponse repoListTopicsApiResponseLocalVar = new RepoListTopicsApiResponse(LoggerFactory.CreateLogger<RepoListTopicsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/topics", requestedAtLocalVar, _jsonSerializerOptions);

                        this.AfterRepoListTopicsDefaultImplementation(repoListTopicsApiResponseLocalVar, owner, repo, page, limit);

                        // The event fires after the default hook. If it throws, the catch logs the
                        // error and rethrows, and the wrapper is never returned.
                        Events.ExecuteOnRepoListTopics(repoListTopicsApiResponseLocalVar);

                        if(httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The wrapper is returned for any status code. Only exceptions take the
                        // catch path.
                        return repoListTopicsApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook gets the topics template, the builder's path and the paging
                // Options, and then the error event fires before the rethrow.
                OnErrorRepoListTopicsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/topics", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListTopics(exceptionLocalVar);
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
        private void ValidateRepoMergePullRequest(string owner, string repo, Option<MergePullRequestOption> body)
        {
            // A null owner or repo is rejected first. The index is a long and so cannot be null,
            // and it is not range-checked.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // body.Value is read only when IsSet is true, so an unset body passes. A body that is
            // set but holds null is rejected, because it would otherwise be serialized as a JSON
            // null.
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
        /// <returns></returns>
        private void AfterRepoMergePullRequestDefaultImplementation(IRepoMergePullRequestApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<MergePullRequestOption?> body)
        {
            // Logs elapsed seconds, status code and path for the merge reply. The index and body
            // are not written.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoMergePullRequestDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<MergePullRequestOption?> body)
        {
            // Error-level log with a fixed message. The index and body passed in are available to
            // the hook but are not logged.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoMergePullRequestApiResponse?> RepoMergePullRequestOrDefaultAsync(string owner, string repo, long index, Option<MergePullRequestOption?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Returns null on any exception. A cancellation or a read failure can happen after
                // the POST has already reached the server, so a null result does not show whether
                // the merge happened.
                return await RepoMergePullRequestAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Merge a pull request
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="body">(optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoMergePullRequestApiResponse"/></returns>
        public async Task<IRepoMergePullRequestApiResponse> RepoMergePullRequestAsync(string owner, string repo, long index, Option<MergePullRequestOption?> body = default, CancellationToken cancellationToken = default)
        {
            // The builder is created before the try so the catch can report its path, even for a
            // failure inside validation.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Only owner, repo and body are validated. The index goes straight into the path.
                ValidateRepoMergePullRequest(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This template has three placeholders. With an owner of a, a repo of b and an
                    // index of 42, the path becomes /repos/a/b/pulls/42/merge under a base whose
                    // path is "/".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/merge" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/merge";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The index is turned into text with ToString and escaped like the names.
                    // Since no range check is made, a value of 0 or a negative value is placed in
                    // the path as it is.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // The collection starts empty and receives only credentials. The merge options
                    // travel in the request body.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // An unset body sends no content. A Stream body is sent as it is, and any
                    // other body is serialized to JSON with the shared options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                            ? new StreamContent(body.Value as object as System.IO.Stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // The token list is needed only to rate-limit every credential if the server
                    // answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    // Header tokens are applied directly to the request message. They do not touch
                    // the builder, so no query refresh follows them.
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    // The query is refreshed from the collection right after each query
                    // credential, the same as in the GET senders.
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is set only after all query credentials are in the collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    // The basic token header is added after the URI is fixed. It only touches
                    // headers, so its position relative to RequestUri does not matter.
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type goes on the content, so it is set only when a body is sent.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // No Accept header is added for this endpoint, unlike the upstream-merge and
                    // migrate senders below. Only the content headers describe the request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // Sending starts here. Any content built from the body is sent with the
                    // request, and a cancellation or transport error goes to the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The reply text is read fully before the response message is disposed at
                        // the end of the block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template keeps {index}, so the wrapper records
                        // /repos/{owner}/{repo}/pulls/{index}/merge rather than the number.
                        RepoMergePullRequestApiResponse apiResponseLocalVar = new RepoMergePullRequestApiResponse(LoggerFactory.CreateLogger<RepoMergePullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/merge", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook receives the index and the original body Option. The
                        // default logs only timing, status and path.
                        this.AfterRepoMergePullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        // The public event sees the same wrapper that is returned to the caller.
                        Events.ExecuteOnRepoMergePullRequest(apiResponseLocalVar);

                        // A 429 marks every credential used here as rate limited. The response is
                        // still returned, not thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook gets the merge template, the builder's path, the index and the
                // body Option, and then the error event fires before the rethrow.
                OnErrorRepoMergePullRequestDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{index}/merge", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorRepoMergePullRequest(exceptionLocalVar);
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
        private void ValidateRepoMergeUpstream(string owner, string repo, Option<MergeUpstreamRequest?> body)
        {
            // owner and repo must not be null. The body is checked separately below.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A set body that holds null is refused. An unset body passes and the POST is sent
            // without content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoMergeUpstreamDefaultImplementation(IRepoMergeUpstreamApiResponse apiResponseLocalVar, string owner, string repo, Option<MergeUpstreamRequest?> body)
        {
            // Logs elapsed seconds, status code and path for the upstream-merge reply.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoMergeUpstreamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<MergeUpstreamRequest?> body)
        {
            // Writes the exception at error level with a fixed message. The body Option passed in
            // is not logged.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoMergeUpstreamApiResponse?> RepoMergeUpstreamOrDefaultAsync(string owner, string repo, Option<MergeUpstreamRequest?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception becomes null, cancellation included. The error hook and error
                // event have already run inside RepoMergeUpstreamAsync.
                return await RepoMergeUpstreamAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Merge a branch from upstream
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body">(optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoMergeUpstreamApiResponse"/></returns>
        public async Task<IRepoMergeUpstreamApiResponse> RepoMergeUpstreamAsync(string owner, string repo, Option<MergeUpstreamRequest?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so that the catch can pass the builder's path to the error hook
            // even when validation fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // The validation covers owner, repo and a set-but-null body, all before the
                // request message exists.
                ValidateRepoMergeUpstream(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/merge-upstream" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/merge-upstream";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // The collection holds only query credentials. The request data is in the
                    // body.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // An unset body sends no content. A Stream body is sent as it is, and any
                    // other body is serialized to JSON with the shared options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                            ? new StreamContent(body.Value as object as System.IO.Stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Every token fetched below is listed here for the 429 branch.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    // Header credentials are added to the request message straight away. The
                    // builder is not involved.
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    // Each query credential is followed by a refresh of the builder's query, so no
                    // parameter is lost before RequestUri is read.
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is set only after all query credentials are in the collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    // The basic token is fetched with an empty name and applied with an empty
                    // argument. It joins the token list for rate limiting.
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type goes on the content, so it is set only when a body is sent.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // Unlike the pull request merge sender, this POST also asks for
                    // application/json replies when ClientUtils.SelectHeaderAccept returns a
                    // value.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The method is POST whether or not content was attached. An unset body sends
                    // an empty POST.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The caller's token is passed to SendAsync, so cancelling it aborts the send
                    // or the wait for headers and throws into the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is built with the merge-upstream template, the raw text and
                        // the serializer options, whatever the status code.
                        RepoMergeUpstreamApiResponse apiResponseLocalVar = new RepoMergeUpstreamApiResponse(LoggerFactory.CreateLogger<RepoMergeUpstreamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/merge-upstream", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook gets the body Option as passed in. The default writes
                        // only the timing line.
                        this.AfterRepoMergeUpstreamDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        // The event runs after the log line. If a handler throws, the catch runs
                        // and the response is not returned.
                        Events.ExecuteOnRepoMergeUpstream(apiResponseLocalVar);

                        // A 429 marks every credential used here as rate limited. The response is
                        // still returned, not thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook receives the template, the builder's path and the body Option,
                // and then the error event fires before the original exception is rethrown.
                OnErrorRepoMergeUpstreamDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/merge-upstream", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoMergeUpstream(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateRepoMigrate(Option<MigrateRepoOptions?> body)
        {
            // The body is the only argument, so a set-but-null body is the only input rejected. An
            // unset body passes, and the POST then goes out without content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void AfterRepoMigrateDefaultImplementation(IRepoMigrateApiResponse apiResponseLocalVar, Option<MigrateRepoOptions?> body)
        {
            // Logs elapsed seconds, status code and path for the migrate reply.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void OnErrorRepoMigrateDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<MigrateRepoOptions?> body)
        {
            // Error-level log with a fixed message. The template, path and body passed in are not
            // written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc/>
        /// <exception cref="ApiException"></exception>
        public async Task<IRepoMigrateApiResponse?> RepoMigrateOrDefaultAsync(Option<MigrateRepoOptions?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Wraps RepoMigrateAsync and returns null on any exception. As with the merges,
                // the POST may already have reached the server when the exception occurs.
                return await RepoMigrateAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Migrate a remote git repository
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="body">(optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/> of <see cref="IRepoMigrateApiResponse"/></returns>
        public async Task<IRepoMigrateApiResponse> RepoMigrateAsync(Option<MigrateRepoOptions?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try, as in the other senders, so that the catch has a path to
            // report.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Only the body can fail validation here. There are no owner or repo arguments.
                ValidateRepoMigrate(body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/migrate" : HttpClient.BaseAddress.AbsolutePath + "/repos/migrate";

                    // The collection starts empty and collects only the three query credentials.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // An unset body sends no content. A Stream body is sent as it is, and any
                    // other body is serialized to JSON with the shared options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                            ? new StreamContent(body.Value as object as System.IO.Stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // The token list lets a 429 mark every credential this call used.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    // The header tokens are applied directly to the request and need no query
                    // refresh.
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenaccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_token);
                    // After each query token, the builder's query is rebuilt from the collection.
                    apiKeyTokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is set only after all query credentials are in the collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    // The basic token is fetched with an empty name and applied with an empty
                    // argument. It goes into the list with the API keys.
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type goes on the content, so it is set only when a body is sent.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // An Accept header for application/json is added when
                    // ClientUtils.SelectHeaderAccept returns a value, as for the upstream merge.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // POST is used even when no body was set. In that case the request has no
                    // content and no Content-Type.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // The UTC start time is taken after the credentials are fetched, so the logged
                    // duration covers only the exchange with the server.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The reply text is read before the response message is disposed, and it
                        // is handed to the wrapper below.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The fixed path /repos/migrate is passed as the template, so here the
                        // template and the concrete path suffix are the same.
                        RepoMigrateApiResponse apiResponseLocalVar = new RepoMigrateApiResponse(LoggerFactory.CreateLogger<RepoMigrateApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/migrate", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after-hook logs the timing line for this reply before the
                        // public event runs.
                        this.AfterRepoMigrateDefaultImplementation(apiResponseLocalVar, body);

                        // The event receives the wrapper before the 429 check, so handlers see the
                        // reply before any token is marked.
                        Events.ExecuteOnRepoMigrate(apiResponseLocalVar);

                        // A 429 marks every credential used here as rate limited. The response is
                        // still returned, not thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        // The wrapper is returned for every status code, including 429 and other
                        // errors.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook gets the fixed template and the builder's path, then the error
                // event fires, and the original exception is rethrown.
                OnErrorRepoMigrateDefaultImplementation(exceptionLocalVar, "/repos/migrate", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorRepoMigrate(exceptionLocalVar);
                throw;
            }
        }
    }
}
