#pragma warning disable CS0612, CS0618, CS1998
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class IssueApi : IIssueApi
    {
        /// <summary>
        /// Resets the issue&#x27;s spent time.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>A <see cref="Task"/> containing <see cref="IIssueResetTimeApiResponse"/>.</returns>
        public async Task<IIssueResetTimeApiResponse> IssueResetTimeAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created before the try block so the catch block can still read its
            // Path when validation, header setup or the send fails. At that point Path may be
            // empty or may still hold the unfilled template.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so a null owner or repo throws
                // ArgumentNullException. That exception is logged, raised as an error event and
                // rethrown like any other failure.
                ValidateIssueResetTime(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // HttpClient.BaseAddress has to be set on the client. Without it this line
                    // throws, and the catch block handles that like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/times" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/times";
                    // The UriBuilder.Path setter escapes the braces, so the placeholders are
                    // stored as "%7Bowner%7D" and the replacement must search for that escaped
                    // form. EscapeDataString also encodes "/" and spaces: an owner of "a b/c"
                    // becomes "a%20b%2Fc". The value therefore stays one path segment and cannot
                    // add new segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // index is a long and goes in as plain decimal text, with a leading minus sign
                    // if negative. No range check is made here.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    // Passing an empty string gives an empty, writable collection. Its ToString
                    // produces URL-encoded "key=value&key=value" text, which is what Query
                    // expects.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every credential fetched below is kept in this list so that all of them can
                    // be paused together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each credential is looked up by its exact name. "Sudo" goes in a header and
                    // "sudo" goes in the query, so the two names are different keys and the case
                    // matters.
                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    // The query-placed tokens write into the shared collection. That collection
                    // must be copied back into the builder before the Uri is read.
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // Query is reassigned after each query token so that the builder always
                    // matches the collection. The final copy before RequestUri is read is the one
                    // that must stay.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed here, so anything added to the query after this line
                    // would not reach the request. Only header credentials come after it.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The Basic credential is fetched with an empty name and only touches headers,
                    // which is why it can come after the URI is set.
                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The timestamp is taken just before sending, so the logged duration covers
                    // sending, waiting and reading the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response is still open.
                        // The response is disposed when this block ends, so the returned object
                        // must not depend on the live stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        IssueResetTimeApiResponse apiResponseLocalVar = new IssueResetTimeApiResponse(LoggerFactory.CreateLogger<IssueResetTimeApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/times", requestedAtLocalVar, _jsonSerializerOptions);
                        // This writes an information log line about the call before any event
                        // handler runs.
                        AfterIssueResetTimeDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        // Subscribers see every response, including 429 and other error statuses,
                        // before any rate-limit handling takes place. A status code alone does not
                        // throw here.
                        Events.ExecuteOnIssueResetTime(apiResponseLocalVar);

                        // On 429, every credential used for this request is paused, not only the
                        // one that caused the limit. The response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars) 
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error log gets the path template and whatever path the builder held at the
                // time of failure. Cancellation and validation errors also pass through here.
                OnErrorIssueResetTimeDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/times", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueResetTime(e);
                // A bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
        }        

        /// <summary>
        /// Only options that are set but hold null are rejected. An unset option is simply left out
        /// of the query, so "not given" and "given as null" are treated differently.
        /// </summary>
        private void ValidateIssueSearchIssues(Option<string> state, Option<string?> labels, Option<string?> milestones, Option<string?> q, Option<string?> type, Option<string?> owner, Option<string?> team)
        {
            if (state.IsSet && state.Value == null)
                throw new ArgumentNullException(nameof(state));

            if (labels.IsSet && labels.Value == null)
                throw new ArgumentNullException(nameof(labels));

            if (milestones.IsSet && milestones.Value == null)
                throw new ArgumentNullException(nameof(milestones));

            if (q.IsSet && q.Value == null)
                throw new ArgumentNullException(nameof(q));

            if (type.IsSet && type.Value == null)
                throw new ArgumentNullException(nameof(type));

            if (owner.IsSet && owner.Value == null)
                throw new ArgumentNullException(nameof(owner));

            if (team.IsSet && team.Value == null)
                throw new ArgumentNullException(nameof(team));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="state">State of the issue</param>
        /// <param name="labels">Comma-separated list of label names. Fetch only issues that have any of these labels. Non existent labels are discarded.</param>
        /// <param name="milestones">Comma-separated list of milestone names. Fetch only issues that have any of these milestones. Non existent milestones are discarded.</param>
        /// <param name="q">search string</param>
        /// <param name="priorityRepoId">repository to prioritize in the results</param>
        /// <param name="type">filter by type (issues / pulls) if set</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to the authenticated user</param>
        /// <param name="created">filter (issues / pulls) created by the authenticated user</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning the authenticated user</param>
        /// <param name="reviewRequested">filter pulls requesting a review from the authenticated user</param>
        /// <param name="reviewed">filter pulls reviewed by the authenticated user</param>
        /// <param name="owner">Limit search to repositories with given owner</param>
        /// <param name="team">Limit search to repositories with given team. This must be written as \\&lt;org name\\&gt;/\\&lt;team name\\&gt;</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void AfterIssueSearchIssuesDefaultImplementation(IIssueSearchIssuesApiResponse apiResponseLocalVar, Option<string> state, Option<string?> labels, Option<string?> milestones, Option<string?> q, Option<long> priorityRepoId, Option<string?> type, Option<DateTime> since, Option<DateTime> before, Option<bool> assigned, Option<bool> created, Option<bool> mentioned, Option<bool> reviewRequested, Option<bool> reviewed, Option<string?> owner, Option<string?> team, Option<int> page, Option<int> limit)
        {
            // This logs the elapsed seconds between RequestedAt and DownloadedAt, left-aligned in
            // a nine-character field, together with the status code. For example, a call taking a
            // quarter of a second logs 0.25 padded to nine characters.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Creates the default value when an exception occurs due to an approach failure.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="state">State of the issue</param>
        /// <param name="labels">Comma-separated list of label names. Fetch only issues that have any of these labels. Non existent labels are discarded.</param>
        /// <param name="milestones">Comma-separated list of milestone names. Fetch only issues that have any of these milestones. Non existent milestones are discarded.</param>
        /// <param name="q">search string</param>
        /// <param name="priorityRepoId">repository to prioritize in the results</param>
        /// <param name="type">filter by type (issues / pulls) if set</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to the authenticated user</param>
        /// <param name="created">filter (issues / pulls) created by the authenticated user</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning the authenticated user</param>
        /// <param name="reviewRequested">filter pulls requesting a review from the authenticated user</param>
        /// <param name="reviewed">filter pulls reviewed by the authenticated user</param>
        /// <param name="owner">Limit search to repositories with given owner</param>
        /// <param name="team">Limit search to repositories with given team. This must be written as \\&lt;org name\\&gt;/\\&lt;team name\\&gt;</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void OnErrorIssueSearchIssuesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<string> state, Option<string?> labels, Option<string?> milestones, Option<string?> q, Option<long> priorityRepoId, Option<string?> type, Option<DateTime> since, Option<DateTime> before, Option<bool> assigned, Option<bool> created, Option<bool> mentioned, Option<bool> reviewRequested, Option<bool> reviewed, Option<string?> owner, Option<string?> team, Option<int> page, Option<int> limit)
        {
            // Only the exception is logged here. The parameters are accepted but not written to
            // the log, so a search that fails does not record the query values it was given.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Search for issues across the repositories that the user has access to
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="state">State of the issue (optional)</param>
        /// <param name="labels">Comma-separated list of label names. Fetch only issues that have any of these labels. Non existent labels are discarded. (optional)</param>
        /// <param name="milestones">Comma-separated list of milestone names. Fetch only issues that have any of these milestones. Non existent milestones are discarded. (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="priorityRepoId">repository to prioritize in the results (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional) (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional) (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to the authenticated user (optional)</param>
        /// <param name="created">filter (issues / pulls) created by the authenticated user (optional)</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning the authenticated user (optional)</param>
        /// <param name="reviewRequested">filter pulls requesting a review from the authenticated user (optional)</param>
        /// <param name="reviewed">filter pulls reviewed by the authenticated user (optional)</param>
        /// <param name="owner">Limit search to repositories with given owner (optional)</param>
        /// <param name="team">Limit search to repositories with given team. This must be written as \\&lt;org name\\&gt;/\\&lt;team name\\&gt; (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueSearchIssuesApiResponse</returns>
        public async Task<IIssueSearchIssuesApiResponse?> IssueSearchIssuesOrDefaultAsync(Option<string?> state = default, Option<string?> labels = default, Option<string?> milestones = default, Option<string?> q = default, Option<long> priorityRepoId = default, Option<string?> type = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<bool> assigned = default, Option<bool> created = default, Option<bool> mentioned = default, Option<bool> reviewRequested = default, Option<bool> reviewed = default, Option<string?> owner = default, Option<string?> team = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This wrapper turns any failure into a null result, including validation errors and
            // cancellation. The inner call has already logged the failure and raised the error
            // event before null comes back.
            try
            {
                return await IssueSearchIssuesAsync(state, labels, milestones, q, priorityRepoId, type, since, before, assigned, created, mentioned, reviewRequested, reviewed, owner, team, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // A null result cannot tell a network failure apart from a cancelled request or a
                // rejected argument. Callers that need to know which one happened should call the
                // non-OrDefault method.
                return null;
            }
        }                

        /// <summary>
        /// Search for issues across the repositories that the user has access to
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="state">State of the issue (optional)</param>
        /// <param name="labels">Comma-separated list of label names. Fetch only issues that have any of these labels. Non existent labels are discarded. (optional)</param>
        /// <param name="milestones">Comma-separated list of milestone names. Fetch only issues that have any of these milestones. Non existent milestones are discarded. (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="priorityRepoId">repository to prioritize in the results (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional) (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional) (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to the authenticated user (optional)</param>
        /// <param name="created">filter (issues / pulls) created by the authenticated user (optional)</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning the authenticated user (optional)</param>
        /// <param name="reviewRequested">filter pulls requesting a review from the authenticated user (optional)</param>
        /// <param name="reviewed">filter pulls reviewed by the authenticated user (optional)</param>
        /// <param name="owner">Limit search to repositories with given owner (optional)</param>
        /// <param name="team">Limit search to repositories with given team. This must be written as \\&lt;org name\\&gt;/\\&lt;team name\\&gt; (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueSearchIssuesApiResponse</returns>
        public async Task<IIssueSearchIssuesApiResponse> IssueSearchIssuesAsync(Option<string?> state = default, Option<string?> labels = default, Option<string?> milestones = default, Option<string?> q = default, Option<long> priorityRepoId = default, Option<string?> type = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<bool> assigned = default, Option<bool> created = default, Option<bool> mentioned = default, Option<bool> reviewRequested = default, Option<bool> reviewed = default, Option<string?> owner = default, Option<string?> team = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in the other calls, the builder sits outside the try so that the error path can
            // report whatever path was built.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // state, labels, milestones, q, type, owner and team are checked only for "set but
                // null". Value types such as page or limit need no null check.
                ValidateIssueSearchIssues(state, labels, milestones, q, type, owner, team);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The search path has no placeholders, so only the base path is added in
                    // front, with the same root check that avoids a double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/issues/search" : HttpClient.BaseAddress.AbsolutePath + "/repos/issues/search";

                    // Filters are written first, and the credentials added to the query later
                    // share this same collection. A filter and a query token with the same key
                    // would overwrite each other.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Each filter is added only when set. Every value is formatted with "o", which
                    // for DateTime is the round-trip ISO 8601 form, so since and before keep their
                    // kind and fractional seconds.
                    if (state.IsSet)
                        parseQueryStringLocalVar["state"] = ClientUtils.ParameterToString(state.Value, "o");

                    if (labels.IsSet)
                        parseQueryStringLocalVar["labels"] = ClientUtils.ParameterToString(labels.Value, "o");

                    if (milestones.IsSet)
                        parseQueryStringLocalVar["milestones"] = ClientUtils.ParameterToString(milestones.Value, "o");

                    if (q.IsSet)
                        parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");

                    // priorityRepoId, page and limit go in as numbers with no range check. A page
                    // of 0 or a negative limit is passed to the server as given.
                    if (priorityRepoId.IsSet)
                        parseQueryStringLocalVar["priority_repo_id"] = ClientUtils.ParameterToString(priorityRepoId.Value, "o");

                    if (type.IsSet)
                        parseQueryStringLocalVar["type"] = ClientUtils.ParameterToString(type.Value, "o");

                    // since and before are sent exactly as the caller built them. Whether a
                    // DateTime is local, UTC or unspecified decides the offset that "o" writes.
                    if (since.IsSet)
                        parseQueryStringLocalVar["since"] = ClientUtils.ParameterToString(since.Value, "o");

                    if (before.IsSet)
                        parseQueryStringLocalVar["before"] = ClientUtils.ParameterToString(before.Value, "o");

                    // Each boolean is sent only when set, which lets the caller leave a flag
                    // unspecified instead of forcing false.
                    if (assigned.IsSet)
                        parseQueryStringLocalVar["assigned"] = ClientUtils.ParameterToString(assigned.Value, "o");

                    if (created.IsSet)
                        parseQueryStringLocalVar["created"] = ClientUtils.ParameterToString(created.Value, "o");

                    if (mentioned.IsSet)
                        parseQueryStringLocalVar["mentioned"] = ClientUtils.ParameterToString(mentioned.Value, "o");

                    if (reviewRequested.IsSet)
                        parseQueryStringLocalVar["review_requested"] = ClientUtils.ParameterToString(reviewRequested.Value, "o");

                    if (reviewed.IsSet)
                        parseQueryStringLocalVar["reviewed"] = ClientUtils.ParameterToString(reviewed.Value, "o");

                    if (owner.IsSet)
                        parseQueryStringLocalVar["owner"] = ClientUtils.ParameterToString(owner.Value, "o");

                    if (team.IsSet)
                        parseQueryStringLocalVar["team"] = ClientUtils.ParameterToString(team.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The filters are copied into the builder here, before any credential can add
                    // to the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // As in the reset call, this list gathers every credential so a 429 can pause
                    // all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after every query-placed token has been written back to the
                    // builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] acceptLocalVars = new string[] { 
                        "application/json"
                    };

                    // The Accept header is added only when a media type is selected. With a null
                    // result, the request goes out without an Accept header.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // This is taken right before sending, as in the reset call, so the logged time
                    // covers the full round trip.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template, not the filled-in path, is stored on the response.
                        // Log lines and handlers therefore see the same value for every search.
                        IssueSearchIssuesApiResponse apiResponseLocalVar = new IssueSearchIssuesApiResponse(LoggerFactory.CreateLogger<IssueSearchIssuesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/issues/search", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueSearchIssuesDefaultImplementation(apiResponseLocalVar, state, labels, milestones, q, priorityRepoId, type, since, before, assigned, created, mentioned, reviewRequested, reviewed, owner, team, page, limit);

                        // Handlers run before the rate-limit check and receive error statuses as
                        // well as successes.
                        Events.ExecuteOnIssueSearchIssues(apiResponseLocalVar);

                        // On 429, all credentials from this request are paused and the response is
                        // still returned normally.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars) 
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The path passed to the error handler is the built search path, or the empty path
                // if the failure came before it was set.
                OnErrorIssueSearchIssuesDefaultImplementation(e, "/repos/issues/search", uriBuilderLocalVar.Path, state, labels, milestones, q, priorityRepoId, type, since, before, assigned, created, mentioned, reviewRequested, reviewed, owner, team, page, limit);
                Events.ExecuteOnErrorIssueSearchIssues(e);
                throw;
            }
        }        

        /// <summary>
        /// Only null is rejected. An empty owner or repo passes and produces an empty path segment.
        /// </summary>
        private void ValidateIssueStartStopWatch(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        private void AfterIssueStartStopWatchDefaultImplementation(IIssueStartStopWatchApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // This writes the same timing and status line as the other calls, measured from just
            // before sending until the download finished.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Creates the default value when an exception occurs due to an approach failure.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        private void OnErrorIssueStartStopWatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // Only the exception is logged. The owner, repo and index are not written to the log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Start stopwatch on an issue.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueStartStopWatchApiResponse</returns>
        public async Task<IIssueStartStopWatchApiResponse?> IssueStartStopWatchOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any failure, including cancellation, becomes a null result after the inner call has
            // already logged it and raised the error event.
            try
            {
                return await IssueStartStopWatchAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }                

        /// <summary>
        /// Start stopwatch on an issue.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueStartStopWatchApiResponse</returns>
        public async Task<IIssueStartStopWatchApiResponse> IssueStartStopWatchAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder lives outside the try so that the catch block can report the path built
            // so far.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner or repo throws ArgumentNullException inside the try, so it is
                // logged and raised as an error event before it reaches the caller.
                ValidateIssueStartStopWatch(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This uses the same root check as the reset call. The path ends in
                    // "/stopwatch/start", and the request below is a POST.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/stopwatch/start" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/stopwatch/start";
                    // The escaped "%7B...%7D" forms are replaced because the Path setter has
                    // already escaped the braces. Each value is fully escaped, so a "/" in owner
                    // or repo becomes "%2F".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVariableX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVariableAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccessToken);
                    // After each query-placed token, the collection is copied back into the
                    // builder, so RequestUri picks up every one of them.
                    apiKeyTokenLocalVariableAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo2);
                    apiKeyTokenLocalVariableSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVariableToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here. Only the header-placed Basic credential comes after
                    // it.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVariable = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVariable);
                    basicTokenLocalVariable.UseInHeader(httpRequestMessageLocalVar, "");

                    // POST is sent with no content, so the request carries no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully before the response is disposed, even when it is
                        // empty.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the path template rather than the filled-in path with
                        // owner, repo and index.
                        IssueStartStopWatchApiResponse apiResponseLocalVar = new IssueStartStopWatchApiResponse(LoggerFactory.CreateLogger<IssueStartStopWatchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/stopwatch/start", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterIssueStartStopWatchDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        // Handlers see every status, including failures, before the rate-limit
                        // check runs.
                        Events.ExecuteOnIssueStartStopWatch(apiResponseLocalVar);

                        // On 429, every credential used for this call is paused, and the response
                        // is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars) 
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error log gets the template together with whatever path the builder held
                // when the failure happened.
                OnErrorIssueStartStopWatchDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/stopwatch/start", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueStartStopWatch(e);
                throw;
            }
        }        

        /// <summary>
        /// Only null is rejected here. Empty strings pass through to the path.
        /// </summary>
        private void ValidateIssueStopStopWatch(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        private void AfterIssueStopStopWatchDefaultImplementation(IIssueStopStopWatchApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // This logs the elapsed seconds and the status code of the stop call.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Creates the default value when an exception occurs due to an approach failure.
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        private void OnErrorIssueStopStopWatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // Only the exception is logged, not the owner, repo or index.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Stop an issue&#x27;s existing stopwatch.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IIssueStopStopWatchApiResponse</returns>
        public async Task<IIssueStopStopWatchApiResponse?> IssueStopStopWatchOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any failure returns null, and a null result does not say what went wrong. Callers
            // who need the cause must use the throwing method.
            try
            {
                return await IssueStopStopWatchAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Cancellation is swallowed here too, so a cancelled stop also returns null
                // instead of throwing.
                return null;
            }
        }                
    }
}
#pragma warning restore CS0612, CS0618, CS1998
