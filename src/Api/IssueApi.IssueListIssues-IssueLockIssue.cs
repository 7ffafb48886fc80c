/*
 * Sends the HTTP calls that list a repository's issues, list its labels and lock an issue, along
 * with their null checks, logging hooks and null-returning wrappers. The three request methods
 * share one sequence. They validate, build the URI from HttpClient.BaseAddress and a path
 * template, and add any set query options. They then attach the header, query and basic tokens,
 * send the request, wrap the reply in a typed response, and run the after hook and event. A 429
 * reply flags every token for rate limiting. Any exception is logged, raised as an error event and
 * rethrown, and the OrDefault wrappers turn it into null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi, IApi
    {
        /// <summary>
        /// List all issues Returns a paginated list of issues from a repository. Also accepts an optional label query parameter which will filter the responses by the label provided, and returns a featured issue if one has been set. 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="state">whether issue is open or closed (optional)</param>
        /// <param name="labels">comma separated list of labels. Fetch only issues that have any of this label. Non existent labels are discarded (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="milestones">comma separated list of milestone names or ids. It uses names and fall back to ids. Fetch only issues that have any of this milestones. Non existent mileston are discarded (optional)</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="createdBy">Only show items which were created by the given user (optional)</param>
        /// <param name="assignedBy">Only show items for which the given user is assigned (optional)</param>
        /// <param name="mentionedBy">Only show items in which the given user was mentioned (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse (List&lt;Issue&gt;)</returns>
        public async System.Threading.Tasks.Task<IIssueListIssuesApiResponse> IssueListIssuesAsync(string owner, string repo, Option<string> state = default, Option<string> labels = default, Option<string> q = default, Option<string> type = default, Option<string> milestones = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<string> createdBy = default, Option<string> assignedBy = default, Option<string> mentionedBy = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can still hand its Path to the error
            // hook; if validation throws first, that Path is still the builder's default value
            // rather than the issues path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Validation, token fetching, sending and response handling all sit inside this try,
            // so an argument error, a provider failure, a network error or a cancellation all take
            // the same log, event and rethrow route.
            try
            {
                // Runs before any URI or token work, so a rejected argument throws without
                // fetching tokens or touching the network.
                ValidateIssueListIssues(owner, repo, state, labels, q, type, milestones, createdBy, assignedBy, mentionedBy);

                // The request message is disposed when this block ends, which happens after the
                // typed response has been built and returned.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only scheme, host, port and path come from BaseAddress; the query is rebuilt
                    // below from the set options and the query tokens.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base path uses the template as it is; any other base path is
                    // prefixed, so a base of /api/v1 gives /api/v1/repos/{owner}/{repo}/issues
                    // before the placeholders are filled.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues";
                    // Assigning Path percent-encodes the braces, which is why the placeholder is
                    // searched for as %7Bowner%7D rather than {owner}; the owner value is passed
                    // through EscapeDataString before it is inserted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    // Same substitution for the repo name; neither value can be null here because
                    // validation ran first, so ToString is always called on a real string.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));       

                    // Parsing an empty string yields an empty collection whose ToString writes a
                    // URL-encoded key=value query, so it serves as the query builder for options
                    // and tokens alike.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Each option adds a key only when it was explicitly set; an unset option
                    // leaves no trace in the URL, so the server applies its own default for it.
                    if (state.IsSet)
                    {
                        // Every option, whatever its type, is converted through
                        // ClientUtils.ParameterToString with the same format argument "o".
                        parseQueryStringLocalVar["state"] = ClientUtils.ParameterToString(state.Value, "o");
                    }

                    if (labels.IsSet)
                    {
                        parseQueryStringLocalVar["labels"] = ClientUtils.ParameterToString(labels.Value, "o");
                    }

                    if (q.IsSet)
                    {
                        parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");
                    }

                    if (type.IsSet)
                    {
                        parseQueryStringLocalVar["type"] = ClientUtils.ParameterToString(type.Value, "o");
                    }

                    if (milestones.IsSet)
                    {
                        parseQueryStringLocalVar["milestones"] = ClientUtils.ParameterToString(milestones.Value, "o");
                    }

                    if (since.IsSet)
                    {
                        // since and before are DateTime values; in .NET, "o" is the round-trip
                        // date and time format specifier, so these two are where that format
                        // argument takes effect.
                        parseQueryStringLocalVar["since"] = ClientUtils.ParameterToString(since.Value, "o");
                    }

                    if (before.IsSet)
                    {
                        parseQueryStringLocalVar["before"] = ClientUtils.ParameterToString(before.Value, "o");
                    }

                    if (createdBy.IsSet)
                    {
                        // The C# names createdBy, assignedBy and mentionedBy map to the snake_case
                        // keys created_by, assigned_by and mentioned_by in the query.
                        parseQueryStringLocalVar["created_by"] = ClientUtils.ParameterToString(createdBy.Value, "o");
                    }

                    if (assignedBy.IsSet)
                    {
                        parseQueryStringLocalVar["assigned_by"] = ClientUtils.ParameterToString(assignedBy.Value, "o");
                    }

                    if (mentionedBy.IsSet)
                    {
                        parseQueryStringLocalVar["mentioned_by"] = ClientUtils.ParameterToString(mentionedBy.Value, "o");
                    }

                    if (page.IsSet)
                    {
                        // page and limit are sent as given; nothing here checks their range, so
                        // zero or negative values reach the server unchanged.
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Worked example: with state "closed" and page 2 set and all else unset, this
                    // assigns the query state=closed&page=2.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Holds every token attached to this request so that a 429 reply can put each
                    // of them into rate limiting further down.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys go into request headers; each GetAsync is awaited
                    // before the next starts, so the tokens are fetched one after another.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    // From here the keys go into the query collection instead of headers, and the
                    // builder's Query is reassigned after each UseInQuery so the new entries reach
                    // the URI.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Lower-case sudo is a separate key from the Sudo header above and is placed
                    // in the query string.
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after the last query token, because the URI is read once here and
                    // later changes to the collection would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header, so it can be applied after RequestUri
                    // has been set.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderAccept may return null, so the Accept header is added only when
                    // a value comes back.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });

                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // GET with no Content; all inputs travel in the path and query.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken in UTC just before sending; the response stores it as RequestedAt, and
                    // the after hook logs DownloadedAt minus RequestedAt in seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync observes the cancellation token; a cancellation or transport
                    // failure throws into the catch below instead of producing a response, and the
                    // response message is disposed when this block ends.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string first, and the typed response is
                        // built from this text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template is passed rather than the resolved path, together with
                        // the shared serializer options used for the body.
                        var apiResponseLocalVar = new IssueListIssuesApiResponse(LoggerFactory.CreateLogger<IssueListIssuesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after hook runs before the event, so the response is logged even
                        // when an event handler throws; a throw from either one falls into the
                        // catch and is rethrown.
                        AfterIssueListIssuesDefaultImplementation(apiResponseLocalVar, owner, repo, state, labels, q, type, milestones, since, before, createdBy, assignedBy, mentionedBy, page, limit);

                        Events.ExecuteOnIssueListIssues(apiResponseLocalVar);

                        // Non-success status codes do not throw; only 429 does extra work, calling
                        // BeginRateLimit on every collected token before the response is still
                        // returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The caller receives the response for every status code, so success has
                        // to be checked on the returned object.
                        return apiResponseLocalVar;
                    }

                }
            }
            catch(Exception e)
            {
                // Gets both the template and the builder's current path, which shows how far URI
                // building had got when the failure happened.
                OnErrorIssueListIssuesDefaultImplementation(e, "/repos/{owner}/{repo}/issues", uriBuilderLocalVar.Path, owner, repo, state, labels, q, type, milestones, since, before, createdBy, assignedBy, mentionedBy, page, limit);

                Events.ExecuteOnErrorIssueListIssues(e);

                // A bare throw keeps the original exception and stack trace after the log and the
                // error event.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueListLabels(string owner, string repo)
        {
            // Only null is rejected; an empty owner or repo passes validation and yields an empty
            // segment in the labels path.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueListLabelsDefaultImplementation(IIssueListLabelsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs the elapsed seconds, status code and path of each labels response; it runs
            // after the response object exists and before the labels event is raised.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        private void OnErrorIssueListLabelsDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs the exception with a fixed message; the path and argument values it receives
            // are not used by this default body.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List all label names of one repository Returns a stripped instance of all the repository's labels 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse (List&lt;IssueLabelsInner&gt;)</returns>
        public async System.Threading.Tasks.Task<IIssueListLabelsApiResponse> IssueListLabelsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Never lets an exception reach its caller: any failure in IssueListLabelsAsync,
            // including argument errors and cancellation, becomes a null result.
            try
            {
                return await IssueListLabelsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The inner method has already logged the failure and raised its error event
                // before rethrowing, so this null drops only the exception object itself.
                return null;
            }
        }

        /// <summary>
        /// List all label names of one repository Returns a stripped instance of all the repository&#39;s labels 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse (List&lt;IssueLabelsInner&gt;)</returns>
        public async System.Threading.Tasks.Task<IIssueListLabelsApiResponse> IssueListLabelsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Same request sequence as the issue list, with page and limit as the only query
            // options.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs the two null checks before any token is fetched.
                ValidateIssueListLabels(owner, repo);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Worked example: a base path of / gives /repos/{owner}/{repo}/labels, and
                    // owner "owner1" with repo "repo1" then yields /repos/owner1/repo1/labels.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/labels" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/labels";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));       

                    // With neither page nor limit set, the collection stays empty until the query
                    // tokens add to it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Writes the page and limit query before the tokens are applied, so the query
                    // tokens add to these entries instead of replacing them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Every token below is recorded here so a 429 reply can rate-limit all of
                    // them.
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
                    // Query-placed keys again need Query reassigned after each UseInQuery so the
                    // additions reach the URI.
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
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token and before the header-only basic token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });

                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // GET with no request body.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Start time for the elapsed seconds logged by the after hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the full body text and the labels path template.
                        var apiResponseLocalVar = new IssueListLabelsApiResponse(LoggerFactory.CreateLogger<IssueListLabelsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/labels", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the labels event.
                        AfterIssueListLabelsDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnIssueListLabels(apiResponseLocalVar);

                        // As with issues, a 429 puts every token used for this call into rate
                        // limiting while the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Also receives page and limit, though the default error body shown above logs
                // only the exception.
                OnErrorIssueListLabelsDefaultImplementation(e, "/repos/{owner}/{repo}/labels", uriBuilderLocalVar.Path, owner, repo, page, limit);

                Events.ExecuteOnErrorIssueListLabels(e);

                // Rethrown, so IssueListLabelsOrDefaultAsync sees this exception and turns it into
                // null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssueLockIssue(string owner, string repo, Option<LockIssueOption> body)
        {
            // owner and repo must be non-null; index is a long and is not checked, so zero or
            // negative values are sent as they are.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A body that was set explicitly but is null is rejected, while an unset body is
            // allowed and the PUT is then sent without content.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterIssueLockIssueDefaultImplementation(IIssueLockIssueApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<LockIssueOption> body)
        {
            // Logs elapsed seconds, status code and path of the lock response before the lock
            // event.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        private void OnErrorIssueLockIssueDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long index, Option<LockIssueOption> body)
        {
            // Logs only the exception; the index and body it receives are unused here.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Lock an issue Lock an issue such that only collaborators can comment 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to lock</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueLockIssueApiResponse> IssueLockIssueOrDefaultAsync(string owner, string repo, long index, Option<LockIssueOption> body = default, CancellationToken cancellationToken = default)
        {
            // Any exception from IssueLockIssueAsync, including cancellation, is turned into a
            // null result instead of being thrown.
            try
            {
                return await IssueLockIssueAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Logging and the error event have already happened inside IssueLockIssueAsync
                // before this null is returned.
                return null;
            }
        }

        /// <summary>
        /// Lock an issue Lock an issue such that only collaborators can comment 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to lock</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<IIssueLockIssueApiResponse> IssueLockIssueAsync(string owner, string repo, long index, Option<LockIssueOption> body = default, CancellationToken cancellationToken = default)
        {
            // Same sequence as the list calls, but with a third path placeholder, an optional JSON
            // body and the PUT method.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks owner, repo and a set-but-null body before anything is built.
                ValidateIssueLockIssue(owner, repo, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/lock" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/lock";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // index is a long, so its ToString gives plain digits; index 42 makes the path
                    // end in /issues/42/lock.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));       

                    // This call has no query options; the collection exists so the query-placed
                    // tokens have somewhere to write.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Content is attached only when body is set, and validation has already ruled
                    // out a set null.
                    if (body.IsSet)
                    {
                        // A body value that is a Stream is sent as raw stream content; any other
                        // value is serialized to JSON with the shared serializer options, and the
                        // StringContent's text/plain default type is replaced in the Content-Type
                        // step below.
                        httpRequestMessageLocalVar.Content = (body.Value as object is System.IO.Stream stream) ? new System.Net.Http.StreamContent(stream) : new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Collects all tokens for rate limiting, just as in the list calls.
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
                    // Query-placed token; reassigning Query afterwards keeps the builder in step
                    // with the collection.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after all query tokens, so none of their entries are lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Chosen after any body has been attached, because the header can only be set
                    // on existing Content.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });

                    // Skipped when body was not set, since there is then no Content to carry a
                    // Content-Type header.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // PUT is used whether or not a body is sent.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                    // Start time for the duration logged by the after hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the lock path template, which still contains the {index}
                        // placeholder.
                        var apiResponseLocalVar = new IssueLockIssueApiResponse(LoggerFactory.CreateLogger<IssueLockIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/lock", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the lock event.
                        AfterIssueLockIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnIssueLockIssue(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on all tokens attached to this lock
                        // request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // Returned for every status code, so the caller must check whether the
                        // lock took effect.
                        return apiResponseLocalVar;
                    }

                }
            }
            catch(Exception e)
            {
                // The template and the partly or fully built path are passed along with index and
                // body.
                OnErrorIssueLockIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/lock", uriBuilderLocalVar.Path, owner, repo, index, body);

                Events.ExecuteOnErrorIssueLockIssue(e);

                // Rethrown for the caller, or converted to null by IssueLockIssueOrDefaultAsync.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateIssuePostCommentReaction(string owner, string repo, Option<EditReactionOption> content)
        {
            // Same null rules as the lock call: owner and repo must be non-null, and content may
            // be unset but not set to null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="id">id of the comment to edit</param>
        private void AfterIssuePostCommentReactionDefaultImplementation(IIssuePostCommentReactionApiResponse apiResponseLocalVar, string owner, string repo, long id, Option<EditReactionOption> content)
        {
            // Logs elapsed seconds, status code and path of the reaction response.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="id">id of the comment to edit</param>
        private void OnErrorIssuePostCommentReactionDefaultImplementation(Exception exception, string pathFormat, string path, string owner, string repo, long id, Option<EditReactionOption> content)
        {
            // Logs only the exception with a fixed message.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a reaction to a comment of an issue 
        /// </summary>
        /// <exception cref="MivazaException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="content"> (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of ApiResponse (Reaction)</returns>
        public async System.Threading.Tasks.Task<IIssuePostCommentReactionApiResponse> IssuePostCommentReactionOrDefaultAsync(string owner, string repo, long id, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default)
        {
            // Delegates to IssuePostCommentReactionAsync and hands back whatever response it
            // returns.
            try
            {
                return await IssuePostCommentReactionAsync(owner, repo, id, content, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from that call, including cancellation, becomes a null result for
                // the caller.
                return null;
            }
        }
    }
}
