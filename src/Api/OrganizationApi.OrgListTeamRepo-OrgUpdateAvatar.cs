/*
 * Sends HTTP requests for a group of team and organization endpoints and wraps each reply in a
 * response object made for that endpoint. The Async methods run an argument check where one
 * exists, then build the URL from HttpClient.BaseAddress plus a path template and attach
 * credentials from ApiKeyProvider and BasicTokenProvider as headers or query pairs. After sending,
 * they run a logging hook and raise an event before returning the wrapper; on failure they run an
 * error hook, raise an error event and rethrow. Each OrDefault method awaits its Async twin and
 * turns any exception into null. All of them share HttpClient, both providers, Logger,
 * LoggerFactory, Events and _jsonSerializerOptions, and a 429 reply starts the rate limit on every
 * token used for that request.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Error hook for OrgListTeamRepoAsync: writes the exception at error level with a fixed
        /// message. It is called from that method's catch block before the error event fires and
        /// the exception is rethrown. That means it runs for a failure at any stage: the argument
        /// check, credential lookup, sending or reading the body.
        /// </summary>
        private void OnErrorOrgListTeamRepoDefaultImplementation(Exception exception, string pathFormat, string path, long id, string org, string repo)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a particular repository of a team
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="id">id of the team</param>
        /// <param name="org">name of the organization</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamRepoApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamRepoApiResponse> OrgListTeamRepoOrDefaultAsync(long id, string org, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps OrgListTeamRepoAsync so callers get null instead of an exception. By the time
            // an exception reaches this catch, the inner method has already run its error hook and
            // raised its error event, so the failure is still logged even though it is hidden from
            // the caller.
            try
            {
                // Arguments and the cancellation token pass through unchanged;
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, as every await in this class does.
                return await OrgListTeamRepoAsync(id, org, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception type ends here, including cancellation through cancellationToken
                // and a null argument. A null result therefore covers a cancelled call, a rejected
                // argument and a network failure alike.
                return null;
            }
        }

        /// <summary>
        /// List a particular repository of a team
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="id">id of the team</param>
        /// <param name="org">name of the organization</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamRepoApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgListTeamRepoApiResponse> OrgListTeamRepoAsync(long id, string org, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created before the try block so the catch handler can pass its Path to the error
            // hook. If the failure comes before the path is assigned, for example in the argument
            // check, the hook receives the default path of a fresh builder.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // One try block covers everything from the argument check to reading the body, so any
            // failure takes the same route: error hook, error event, rethrow.
            try
            {
                // The argument check runs before any credential lookup or network work, so a bad
                // org or repo fails without contacting the server.
                ValidateOrgListTeamRepo(org, repo);

                // The request message is disposed when this block ends, which happens after the
                // response wrapper has been built from it and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that there might have been path parameters in the url, but the client.BaseAddress has been set
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Only host, port and scheme are taken from BaseAddress; user info, query and
                    // fragment of the base address are not copied into the builder.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/repos/{org}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/repos/{org}/{repo}";
                    // Setting UriBuilder.Path percent-escapes the braces, so the stored
                    // placeholder reads %7Bid%7D and that escaped text is what gets replaced. With
                    // id 42 the segment becomes /teams/42/.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // EscapeDataString keeps the value inside one path segment. An org named "my
                    // org" becomes my%20org, and a slash inside the value would become %2F instead
                    // of starting a new segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // This is the last placeholder. With id 42, org acme and repo site, and a root
                    // base address, the path is now /teams/42/repos/acme/site.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // query parameters
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Every token attached to this request is collected here, so a 429 reply can
                    // start the rate limit on each one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each credential is fetched by name from ApiKeyProvider with the caller's
                    // token, so cancellation can stop the call before anything is sent. "Sudo"
                    // here and "sudo" further down are two separate lookups: the first is applied
                    // as a header, the second as a query pair.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    // UseInHeader is given only the request message, not the builder, so header
                    // tokens do not depend on RequestUri having been set yet.
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Query tokens are given the request, the builder and the shared collection.
                    // The builder's Query is rebuilt from the whole collection immediately
                    // afterwards so that the two stay in step.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Assigning the complete collection, rather than appending to the old query
                    // string, keeps earlier pairs and does not duplicate them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    // Second query token; it lands in the same collection, so after the next line
                    // the query holds whatever this token and the previous one added.
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    // Third and last query token; after it the collection holds every query pair
                    // this request will carry.
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // If none of the query tokens added a pair, the collection is empty, ToString
                    // yields an empty string, and the URI ends up with no query part.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // UriBuilder.Uri produces a Uri from the builder's current state. Every query
                    // token therefore has to be applied above this line, because later changes to
                    // the builder would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // authentication (BasicAuthentication) required
                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    // The basic token joins the same list, so it is rate-limited along with the
                    // API key tokens when the server answers 429.
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // Basic credentials are written only to a header, which is why they can be
                    // attached after RequestUri has been fixed.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] { 
                        "application/json"
                     };

                    // SelectHeaderAccept chooses from the acceptable media types; when it returns
                    // null, no Accept header is added.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A GET with no content: the target is fully described by the path and query.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC just before the send and stored on the wrapper as its request
                    // time; the logging hook measures elapsed time from this value.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response is disposed when this block ends. The caller receives only the
                    // wrapper, which was built from the body text read below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read completely as a string while the response is still
                        // open. This read is not passed cancellationToken.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives its own logger, both HTTP messages, the body text,
                        // the path template (not the filled-in path), the request time and the
                        // shared serializer options.
                        OrganizationApi.OrgListTeamRepoApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamRepoApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/repos/{org}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event, so log output comes before any
                        // subscriber's handling of the same response.
                        AfterOrgListTeamRepoDefaultImplementation(apiResponseLocalVar, id, org, repo);

                        // Subscribers to Events see the response before the 429 check runs and
                        // before the caller gets it back.
                        Events.ExecuteOnOrgListTeamRepo(apiResponseLocalVar);

                        // Only status 429 triggers extra work. Other error statuses are not turned
                        // into exceptions; they come back as ordinary wrappers.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // BeginRateLimit is called on the tokens in the order they were
                                // attached, with the basic token last.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The wrapper is returned for any status code; the caller inspects it to
                        // tell success from failure.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template and the path as far as it had been built
                // when the failure happened, together with the original arguments.
                OnErrorOrgListTeamRepoDefaultImplementation(e, "/teams/{id}/repos/{org}/{repo}", uriBuilderLocalVar.Path, id, org, repo);
                // The error event fires after the log entry and before the rethrow, so subscribers
                // hear about failures even when an OrDefault caller swallows them.
                Events.ExecuteOnErrorOrgListTeamRepo(e);
                // A bare throw keeps the original stack trace, so the OrDefault wrapper or any
                // other caller sees the real point of failure.
                throw;
            }
        }

        /// <summary>
        /// Runs after each completed OrgListTeamRepos call and logs, at information level, the
        /// seconds between RequestedAt and DownloadedAt, the status code and the path. Example: a
        /// RequestedAt of 10.00 s and a DownloadedAt of 10.25 s gives 0.25.
        /// </summary>
        private void AfterOrgListTeamReposDefaultImplementation(IOrgListTeamReposApiResponse apiResponseLocalVar, long id, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for OrgListTeamReposAsync; it is called from that method's catch block before
        /// the error event is raised and the exception is rethrown.
        /// </summary>
        private void OnErrorOrgListTeamReposDefaultImplementation(Exception exception, string pathFormat, string path, long id, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a team&#39;s repos A user can only see repos of a team they are a member of.
        /// 
        /// List a team&#39;s repos A user can only see repos of a team they are a member of.
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamReposApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamReposApiResponse> OrgListTeamReposOrDefaultAsync(long id, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to OrgListTeamReposAsync and forwards page and limit unchanged, so an
            // unset Option stays unset and its key is left out of the query.
            try
            {
                return await OrgListTeamReposAsync(id, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including a cancelled token, becomes null here after the inner
                // method has logged it and raised its error event.
                return null;
            }
        }

        /// <summary>
        /// List a team&#39;s repos A user can only see repos of a team they are a member of. List a team&#39;s repos A user can only see repos of a team they are a member of.
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamReposApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgListTeamReposApiResponse> OrgListTeamReposAsync(long id, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so the catch handler can report whatever path had
            // been built when the failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // No argument check precedes this request: id is a long and page and limit are Option
            // values, so none of the arguments can be null.
            try
            {
                // The request message lives until the wrapper has been returned; its using block
                // then disposes it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that there might have been path parameters in the url, but the client.BaseAddress has been set
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Port and scheme are copied from BaseAddress as well, so a non-default port
                    // on the base address carries over to every request.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/repos" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/repos";
                    // The placeholder is matched in its escaped form because assigning Path has
                    // already turned the braces into %7B and %7D.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // query parameters
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // page is written only when the caller set it. An unset Option leaves the key
                    // out entirely instead of sending a default value.
                    if (page.IsSet)
                    {
                        // The value goes through ClientUtils.ParameterToString before it is stored
                        // under the page key. Assigning by key replaces any earlier value for that
                        // key instead of adding a second one.
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    // limit follows the same rule as page: no key at all unless the Option is set.
                    if (limit.IsSet)
                    {
                        // Stored under the limit key in the same collection, so page and limit end
                        // up in one query string.
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // The query is set from page and limit before any token runs. The token steps
                    // below rebuild Query from the same collection, so these pairs survive into
                    // the final URL; with both set and no query tokens, the query holds exactly
                    // the two keys joined by an ampersand.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every credential attached below is listed here so that a 429 reply can start
                    // the rate limit on all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The same six API key names are looked up for this endpoint, in the same
                    // order, followed by one basic token.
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
                    // This token is handed the collection that already holds page and limit. It
                    // adds its own pair alongside them rather than replacing them.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilding Query from the full collection keeps page, limit and the new
                    // token pair together.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // After the last query token the collection holds page, limit and whatever
                    // pairs the tokens added.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here. Anything written to the builder after this line would
                    // not be sent.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // authentication (BasicAuthentication) required
                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // Header-only credential, attached after the URI is fixed; its position does
                    // not affect the query.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] { 
                        "application/json"
                     };

                    // A null result means no Accept header is added; otherwise a single media type
                    // is added.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A read request with no body; paging is expressed only through the query
                    // string.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The request time is taken just before the send, so the logged duration
                    // covers sending the request and receiving the reply.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync is given the caller's token, so cancellation can abort the request
                    // while it is in flight.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The full body is read into memory before the response is disposed; a
                        // large page of results is held entirely as one string.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template /teams/{id}/repos is stored on the wrapper, not the
                        // concrete path with the id filled in.
                        OrganizationApi.OrgListTeamReposApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamReposApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamReposApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/repos", requestedAtLocalVar, _jsonSerializerOptions);

                        // page and limit are passed to the hook along with id, but the hook's log
                        // line is built from the response alone.
                        AfterOrgListTeamReposDefaultImplementation(apiResponseLocalVar, id, page, limit);

                        // The event is raised for every completed call, whatever its status code.
                        Events.ExecuteOnOrgListTeamRepos(apiResponseLocalVar);

                        // 429 is the only status that causes the tokens to be rate-limited; the
                        // response is still returned afterwards.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Every token listed above is rate-limited, including any that
                                // added nothing to the request.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The wrapper goes back to the caller even for an error status.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets the template, the built path and the original page and limit
                // Options.
                OnErrorOrgListTeamReposDefaultImplementation(e, "/teams/{id}/repos", uriBuilderLocalVar.Path, id, page, limit);
                // Raised after logging; subscribers see the exception before it propagates.
                Events.ExecuteOnErrorOrgListTeamRepos(e);
                // Rethrown unchanged, so OrgListTeamReposOrDefaultAsync can turn it into null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgListTeams(string org)
        {
            // Only null fails. An empty org passes and produces a path with an empty segment,
            // /orgs//teams, because EscapeDataString leaves an empty string empty.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Information-level summary of a finished OrgListTeams call: elapsed seconds from
        /// RequestedAt to DownloadedAt, then the status code, then the path.
        /// </summary>
        private void AfterOrgListTeamsDefaultImplementation(IOrgListTeamsApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log used by the catch block of OrgListTeamsAsync before the error event and
        /// the rethrow.
        /// </summary>
        private void OnErrorOrgListTeamsDefaultImplementation(Exception exception, string pathFormat, string path, string org, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List an organization&#39;s teams 
        /// 
        /// List an organization&#39;s teams 
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamsApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamsApiResponse> OrgListTeamsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Calls OrgListTeamsAsync with the same arguments and hides any failure behind a null
            // result.
            try
            {
                // The inner method validates org, so a null org ends up in the catch below rather
                // than reaching the caller.
                return await OrgListTeamsAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null return here also covers ArgumentNullException for a null org, which the
                // plain Async method would have thrown.
                return null;
            }
        }

        /// <summary>
        /// List an organization&#39;s teams  List an organization&#39;s teams 
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListTeamsApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgListTeamsApiResponse> OrgListTeamsAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try block so the error hook can read its Path after a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // The argument check sits inside the try, so a null org is logged and raised as an
            // error event before it is rethrown.
            try
            {
                // Throws ArgumentNullException for a null org before the builder is given any
                // address.
                ValidateOrgListTeams(org);

                // The request is disposed after the wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that there might have been path parameters in the url, but the client.BaseAddress has been set
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Port comes straight from BaseAddress; a base address without an explicit
                    // port yields the scheme's default port.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Template /orgs/{org}/teams. With org acme and a root base address this
                    // becomes /orgs/acme/teams after the replacement below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/teams" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/teams";
                    // The org name is escaped as a single segment, so reserved characters in it
                    // cannot change the route.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    // query parameters
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // The page key is added only for a set Option, so an unset page never reaches
                    // the server.
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    // limit is handled the same way as page and is independent of it; either, both
                    // or neither may be present.
                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Written before the credential steps, which rebuild the query from this same
                    // collection and so keep these pairs.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The list gathers all seven tokens for the rate-limit step at the end.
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
                    // This query token sees the collection already holding page and limit when
                    // they were set.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is rebuilt from the whole collection after each query token.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Final query rebuild; the collection is complete from here on.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From this point the request URI no longer follows the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // authentication (BasicAuthentication) required
                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // The basic token is header-only and is the last credential attached.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] { 
                        "application/json"
                     };

                    // Only a non-null choice becomes an Accept header.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // GET with no content, paged through the query string.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Recorded in UTC just before the send and stored on the wrapper for the
                    // duration log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // Response disposal happens at the end of this block, once the wrapper has
                    // been returned.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Body text is captured before disposal; the wrapper is built from this
                        // string.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the template /orgs/{org}/teams rather than the
                        // filled-in path.
                        OrganizationApi.OrgListTeamsApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamsApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/teams", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs first, then the event, then the 429 check.
                        AfterOrgListTeamsDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        // The event carries the wrapper itself, so handlers see the same object
                        // the caller receives.
                        Events.ExecuteOnOrgListTeams(apiResponseLocalVar);

                        // A 429 reply is still returned after the tokens have been told to begin
                        // their rate limit.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Called once per token, in the order the tokens were attached.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The caller gets the wrapper for any status, not only for success.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the failing exception, the template, the built path,
                // org, page and limit.
                OnErrorOrgListTeamsDefaultImplementation(e, "/orgs/{org}/teams", uriBuilderLocalVar.Path, org, page, limit);
                // The error event follows the log entry.
                Events.ExecuteOnErrorOrgListTeams(e);
                // The exception keeps its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        private void ValidateOrgListUserOrgs(string username)
        {
            // Rejects only null; an empty username passes and yields /users//orgs.
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs elapsed seconds, status code and path for a finished OrgListUserOrgs call, at
        /// information level.
        /// </summary>
        private void AfterOrgListUserOrgsDefaultImplementation(IOrgListUserOrgsApiResponse apiResponseLocalVar, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log for OrgListUserOrgsAsync; runs in its catch block before the error
        /// event.
        /// </summary>
        private void OnErrorOrgListUserOrgsDefaultImplementation(Exception exception, string pathFormat, string path, string username, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a user&#39;s organizations 
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListUserOrgsApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgListUserOrgsApiResponse> OrgListUserOrgsOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // A null-returning twin of OrgListUserOrgsAsync.
            try
            {
                // Arguments are forwarded as given; the inner method performs the username check.
                return await OrgListUserOrgsAsync(username, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null stands for any failure, including a null username, which the inner method
                // rejects.
                return null;
            }
        }

        /// <summary>
        /// List a user&#39;s organizations 
        /// </summary>
        /// <exception cref="System.Threading.Tasks.TaskCanceledException">A task that represents the work queued to execute in the ThreadPool and was either canceled or timed out</exception>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgListUserOrgsApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgListUserOrgsApiResponse> OrgListUserOrgsAsync(string username, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so its Path is available to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // The argument check is inside the try, so a null username still passes through the
            // error hook and the error event.
            try
            {
                // The username is checked before any network or credential work takes place.
                ValidateOrgListUserOrgs(username);

                // The request message is disposed after the wrapper has been returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // to determine the Uri, consider that there might have been path parameters in the url, but the client.BaseAddress has been set
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    // Port and scheme are copied from the base address, like the host.
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For username user1 and base path /api, the template becomes
                    // /api/users/{username}/orgs and then /api/users/user1/orgs.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/orgs" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/orgs";
                    // The placeholder is matched in its escaped form %7Busername%7D, because the
                    // Path setter escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // query parameters
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // page is sent only when the Option is set.
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    // limit is sent only when the Option is set, independently of page.
                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Page and limit are in the query before the token steps, which rebuild it
                    // from the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Gathers all the tokens for the rate-limit step.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // All six API key names are fetched for this endpoint too, each with the
                    // caller's cancellation token.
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
                    // Query tokens share the collection holding page and limit.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Last rebuild of the query string from the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, with every query pair in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // authentication (BasicAuthentication) required
                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // The basic credential is header-only and goes on last.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] acceptLocalVars = new String[] { 
                        "application/json"
                     };

                    // The Accept header is added only for a non-null choice.
                    String acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // GET with no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC timestamp taken just before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The caller's token can cancel the request while it is in flight.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as one string before the response is disposed.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper stores the template /users/{username}/orgs rather than the
                        // concrete path.
                        OrganizationApi.OrgListUserOrgsApiResponse apiResponseLocalVar = new OrganizationApi.OrgListUserOrgsApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListUserOrgsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/orgs", requestedAtLocalVar, _jsonSerializerOptions);

                        // The hook logs first; the event follows.
                        AfterOrgListUserOrgsDefaultImplementation(apiResponseLocalVar, username, page, limit);

                        // Subscribers see the response before the 429 handling.
                        Events.ExecuteOnOrgListUserOrgs(apiResponseLocalVar);

                        // A 429 reply rate-limits every token listed above.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // Returned whatever the status code.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets the template and the path built so far, together with
                // username, page and limit.
                OnErrorOrgListUserOrgsDefaultImplementation(e, "/users/{username}/orgs", uriBuilderLocalVar.Path, username, page, limit);
                // The error event is raised after logging.
                Events.ExecuteOnErrorOrgListUserOrgs(e);
                // Rethrown with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrgPublicizeMember(string org, string username)
        {
            // Only null is rejected.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // Checked after org, so when both are null the exception names org.
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path of a finished OrgPublicizeMember call.
        /// </summary>
        private void AfterOrgPublicizeMemberDefaultImplementation(IOrgPublicizeMemberApiResponse apiResponseLocalVar, string org, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log for OrgPublicizeMemberAsync, called before the error event and the
        /// rethrow.
        /// </summary>
        private void OnErrorOrgPublicizeMemberDefaultImplementation(Exception exception, string pathFormat, string path, string org, string username)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Publicize a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgPublicizeMemberApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgPublicizeMemberApiResponse> OrgPublicizeMemberOrDefaultAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Converts any failure of OrgPublicizeMemberAsync into null, after the inner method
            // has logged it.
            try
            {
                // Both names go to the inner method unchanged; that method validates them.
                return await OrgPublicizeMemberAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null return also covers a null org or username.
                return null;
            }
        }

        /// <summary>
        /// Publicize a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgPublicizeMemberApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgPublicizeMemberApiResponse> OrgPublicizeMemberAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try block so the catch handler can read the path it reached.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Both names are checked before any credential lookup takes place.
                ValidateOrgPublicizeMember(org, username);

                // The request message is disposed once the wrapper has been returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme come from BaseAddress, as in the other requests.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Two placeholders. With org acme and username user1 under a root base
                    // address, this becomes /orgs/acme/public_members/user1 after the replacements
                    // below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/public_members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/public_members/{username}";
                    // Matched in escaped form because the Path setter escaped the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // The username is escaped as one segment, just like the org.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // An empty collection: this request has no query parameters of its own, so
                    // only the query tokens can fill it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Holds every credential for the rate-limit step.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The same header and query credentials are attached here as for the read
                    // endpoints.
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
                    // The query string is rebuilt from the whole collection after each query
                    // token.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // If no token added a pair, the query stays empty.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    // The basic token is part of the rate-limit list as well.
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // Header-only, so it can follow the fixed URI.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // No request body and no Accept header: the path alone names the target.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // UTC timestamp taken just before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The send honours cancellationToken.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The PUT reply is read as a string; when the body is empty, the wrapper
                        // receives an empty string.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template /orgs/{org}/public_members/{username} is stored on the
                        // wrapper rather than the filled-in path.
                        OrganizationApi.OrgPublicizeMemberApiResponse apiResponseLocalVar = new OrganizationApi.OrgPublicizeMemberApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgPublicizeMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/public_members/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The hook logs the outcome before the event is raised.
                        AfterOrgPublicizeMemberDefaultImplementation(apiResponseLocalVar, org, username);

                        // Subscribers get the wrapper whatever the status.
                        Events.ExecuteOnOrgPublicizeMember(apiResponseLocalVar);

                        // Only 429 leads to the rate-limit calls.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Each token is told to begin its rate limit.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The wrapper is returned for any status.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template, the built path, org and username.
                OnErrorOrgPublicizeMemberDefaultImplementation(e, "/orgs/{org}/public_members/{username}", uriBuilderLocalVar.Path, org, username);
                // The error event follows the log entry.
                Events.ExecuteOnErrorOrgPublicizeMember(e);
                // The exception propagates unchanged.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrgRemoveTeamMember(string username)
        {
            // Only null is rejected.
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs, at information level, how long the removal took in seconds, together with the
        /// status code and path.
        /// </summary>
        private void AfterOrgRemoveTeamMemberDefaultImplementation(IOrgRemoveTeamMemberApiResponse apiResponseLocalVar, long id, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log for OrgRemoveTeamMemberAsync, called from its catch block.
        /// </summary>
        private void OnErrorOrgRemoveTeamMemberDefaultImplementation(Exception exception, string pathFormat, string path, long id, string username)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgRemoveTeamMemberApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgRemoveTeamMemberApiResponse> OrgRemoveTeamMemberOrDefaultAsync(long id, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null instead of throwing; the inner method has already logged the failure.
            try
            {
                // id and username are forwarded as given.
                return await OrgRemoveTeamMemberAsync(id, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null username also ends here as null, since the inner method rejects it.
                return null;
            }
        }

        /// <summary>
        /// Remove a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgRemoveTeamMemberApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgRemoveTeamMemberApiResponse> OrgRemoveTeamMemberAsync(long id, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try block for the error hook's use.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Only username is checked, because id is a long and cannot be null.
                ValidateOrgRemoveTeamMember(username);

                // The request is disposed after the wrapper is returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme come from BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With id 42 and username user1 under a root base address, the final path is
                    // /teams/42/members/user1.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/members/{username}";
                    // The long id is converted to text and escaped, replacing %7Bid%7D.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // The username fills the second segment, escaped on its own.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // No query parameters of its own; only query tokens can add pairs.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Holds every token for the rate-limit step.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Credentials are fetched in the same order as for the other endpoints.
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
                    // The query string is rebuilt after each query token.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Final rebuild before the URI is fixed.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is snapshotted here.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    // The basic token joins the rate-limit list.
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // Header-only, attached after the URI.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // No request body and no Accept header: the path alone names the target.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // UTC timestamp taken just before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // Cancellation can abort the request in flight.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // A DELETE reply may carry no body; the string read here is empty in that
                        // case.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper stores the template /teams/{id}/members/{username}.
                        OrganizationApi.OrgRemoveTeamMemberApiResponse apiResponseLocalVar = new OrganizationApi.OrgRemoveTeamMemberApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgRemoveTeamMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/members/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logged before the event is raised.
                        AfterOrgRemoveTeamMemberDefaultImplementation(apiResponseLocalVar, id, username);

                        // Subscribers see the wrapper before the caller does.
                        Events.ExecuteOnOrgRemoveTeamMember(apiResponseLocalVar);

                        // 429 is the only status that changes token state.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // The rate limit is begun on each token.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // Returned for any status code.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets the template, the built path, id and username.
                OnErrorOrgRemoveTeamMemberDefaultImplementation(e, "/teams/{id}/members/{username}", uriBuilderLocalVar.Path, id, username);
                // The error event fires after logging.
                Events.ExecuteOnErrorOrgRemoveTeamMember(e);
                // Rethrown with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrgRemoveTeamRepository(string org, string repo)
        {
            // Only null is rejected.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // Checked after org, so a call with both null reports org.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs duration, status code and path for a finished OrgRemoveTeamRepository call.
        /// </summary>
        private void AfterOrgRemoveTeamRepositoryDefaultImplementation(IOrgRemoveTeamRepositoryApiResponse apiResponseLocalVar, long id, string org, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log for OrgRemoveTeamRepositoryAsync, run before the error event and the
        /// rethrow.
        /// </summary>
        private void OnErrorOrgRemoveTeamRepositoryDefaultImplementation(Exception exception, string pathFormat, string path, long id, string org, string repo)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a repository from a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to remove</param>
        /// <param name="repo">name of the repo to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgRemoveTeamRepositoryApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgRemoveTeamRepositoryApiResponse> OrgRemoveTeamRepositoryOrDefaultAsync(long id, string org, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // A null-on-failure twin of OrgRemoveTeamRepositoryAsync.
            try
            {
                // id, org and repo are forwarded unchanged.
                return await OrgRemoveTeamRepositoryAsync(id, org, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null org or repo also yields null here.
                return null;
            }
        }

        /// <summary>
        /// Remove a repository from a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to remove</param>
        /// <param name="repo">name of the repo to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgRemoveTeamRepositoryApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgRemoveTeamRepositoryApiResponse> OrgRemoveTeamRepositoryAsync(long id, string org, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so the catch handler can read its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Both names are checked before any credential lookup.
                ValidateOrgRemoveTeamRepository(org, repo);

                // Disposed after the wrapper has been returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme come from BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same template as OrgListTeamRepoAsync; only the verb differs, DELETE instead
                    // of GET.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/repos/{org}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/repos/{org}/{repo}";
                    // The id replaces %7Bid%7D; 42 becomes /teams/42/.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // The org is escaped into its own segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // With id 42, org acme and repo site, the path ends /teams/42/repos/acme/site.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // No query parameters of its own; only query tokens can fill this collection.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Holds every token for the rate-limit step.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Credential lookups use the same names and order as the other requests in
                    // this class.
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
                    // The query string is rebuilt after each query token.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Final rebuild before the URI is fixed.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is snapshotted from the builder here.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    // The basic token is included in the rate-limit list.
                    tokenBaseLocalVars.Add(basicTokenLocalVar7);
                    // Header-only, attached after the URI.
                    basicTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // No request body and no Accept header: the path alone names the target.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // UTC timestamp taken just before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The caller's token can cancel the send.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // An empty reply body becomes an empty string here.
                        String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper stores the template /teams/{id}/repos/{org}/{repo}.
                        OrganizationApi.OrgRemoveTeamRepositoryApiResponse apiResponseLocalVar = new OrganizationApi.OrgRemoveTeamRepositoryApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgRemoveTeamRepositoryApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/repos/{org}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logged before the event is raised.
                        AfterOrgRemoveTeamRepositoryDefaultImplementation(apiResponseLocalVar, id, org, repo);

                        // Subscribers get the wrapper before the 429 handling runs.
                        Events.ExecuteOnOrgRemoveTeamRepository(apiResponseLocalVar);

                        // 429 rate-limits every token used for the request.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Called once for each token.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // Returned for any status.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives the template, the built path, id, org and repo.
                OnErrorOrgRemoveTeamRepositoryDefaultImplementation(e, "/teams/{id}/repos/{org}/{repo}", uriBuilderLocalVar.Path, id, org, repo);
                // The error event fires after the log entry.
                Events.ExecuteOnErrorOrgRemoveTeamRepository(e);
                // The exception propagates with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrgUpdateAvatar(string org, Option<UpdateUserAvatarOption> body)
        {
            // Only null is rejected. An unset body sends no content; a set body holding null is
            // a caller error.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // IsSet is tested first, so Value is read only when the Option is set; an unset body
            // passes.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the elapsed seconds, status code and path of a finished OrgUpdateAvatar call.
        /// </summary>
        private void AfterOrgUpdateAvatarDefaultImplementation(IOrgUpdateAvatarApiResponse apiResponseLocalVar, string org, Option<UpdateUserAvatarOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log for an OrgUpdateAvatar failure, called with the template, the built
        /// path, org and body.
        /// </summary>
        private void OnErrorOrgUpdateAvatarDefaultImplementation(Exception exception, string pathFormat, string path, string org, Option<UpdateUserAvatarOption> body)
        {
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update Avatar
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request in flight.<see cref="System.Threading.CancellationToken" /></param>
        /// <returns>Task of <see cref="IOrgUpdateAvatarApiResponse"/>?</returns>
        public async System.Threading.Tasks.Task<IOrgUpdateAvatarApiResponse> OrgUpdateAvatarOrDefaultAsync(string org, Option<UpdateUserAvatarOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Calls OrgUpdateAvatarAsync and turns any exception into null.
            try
            {
                // body is forwarded unchanged, so its default value stays an unset Option.
                return await OrgUpdateAvatarAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null also covers a null org, or a body that is set but holds null.
                return null;
            }
        }
    }
}
