/*
 * Sends GET requests for a single issue comment, a comment's reactions, an issue's comments, an
 * issue's combined comment and event timeline, and a single issue, and wraps each reply in a typed
 * response object. Each request-building method checks owner and repo for null and starts from the
 * HTTP client's base address plus a path template. It fills in path values and any optional query
 * values, then fetches credentials from the API-key and basic-token providers and attaches them as
 * headers or query entries. After sending, it logs timing, raises the matching success event and,
 * on status 429, puts every credential it used into rate-limit mode; on any exception it logs,
 * raises the matching error event and rethrows. The OrDefaultAsync wrappers call their throwing
 * partner and turn any exception into a null result, while HttpClient, the providers, Events, the
 * logger factory and the JSON options are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class IssueApi : IIssueApi, IApi
{
    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetComment(string owner, string repo)
    {
        // Only null is rejected; empty or whitespace values pass and are substituted into the path
        // as they are.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // Runs first inside the caller's try block, so a null repo is logged, raised as an error
        // event and rethrown like any other failure.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    private void AfterIssueGetCommentDefaultImplementation(IIssueGetCommentApiResponse apiResponseLocalVar, string owner, string repo, long id)
    {
        // Elapsed time is DownloadedAt minus RequestedAt as the response object reports them,
        // written in seconds as a double, followed by the status code and path; it runs once per
        // completed exchange whatever the status.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    private void OnErrorIssueGetCommentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
    {
        // The path template, built path and request values are received but not used in the
        // message; only the exception and a fixed text are logged.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get a comment
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of comment to retrieve</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentApiResponse> IssueGetCommentOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Catches every exception type, including cancellation and ArgumentNullException from
        // validation, so the caller cannot tell failure kinds apart and sees only a null result.
        try
        {
            // By the time an exception reaches this wrapper, the inner method has already logged
            // it and raised the error event.
            return await this.IssueGetCommentAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // default for this interface type is null, so callers must null-check before reading
            // the status or body.
            return default;
        }
    }

    /// <summary>
    /// Get a comment
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of comment to retrieve</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/><see cref="IIssueGetCommentApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentApiResponse> IssueGetCommentAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the catch block can still report its Path; if validation
        // throws first, the builder still holds its initial root path.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

        // Validation, credential lookups, sending, reading the body, building the response and the
        // event handlers all sit inside this try, so any of them failing takes the same log,
        // error-event and rethrow route.
        try
        {
            // Validation runs before any URL or credential work, so a null argument costs no
            // provider calls.
            ValidateIssueGetComment(owner, repo);

            // The request message is disposed when this block ends, after the response object has
            // been built from it and returned.
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                // Only host, port, scheme and path are taken from BaseAddress; any query the base
                // address carries is not copied into the request.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}";
                // Assigning UriBuilder.Path percent-escapes the braces, so the stored path holds
                // "%7Bowner%7D" and the search text is built from "%7B" and "%7D" rather than "{"
                // and "}"; the owner value is first passed through EscapeDataString, so characters
                // such as "/" are percent-encoded before substitution.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", System.Uri.EscapeDataString(owner.ToString()));
                // Each replacement reads the path back and assigns it again, so the three
                // substitutions apply one after another to the same string.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The id is a long turned into its decimal text; no range check is made, so zero
                // or negative ids are sent as given.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "id" + "%7D", System.Uri.EscapeDataString(id.ToString()));

                // ParseQueryString on an empty string yields an empty, writable collection whose
                // ToString produces URL-encoded "name=value&name=value" text; it gathers every
                // query entry for this request.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Each credential fetched below is kept here so that a 429 reply can put all of
                // them into rate-limit mode.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // The provider is asked by key name and the returned token writes itself into the
                // request headers; each await honours the cancellation token, so cancelling here
                // stops before anything is sent.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar1);
                tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                // Header tokens are applied in the order of these calls, each after the previous
                // one has been fetched.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                // The header key "Sudo" and the query key "sudo" below are fetched separately and
                // applied in different places.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar3);
                tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                // From here the keys go into the query instead: UseInQuery receives the builder
                // and the shared collection rather than only the request.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar4);
                tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // The builder's Query is rebuilt from the collection after each query token, so
                // the collection holds the accumulated entries and the builder only mirrors them.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar5);
                // Each query token adds to the same collection, so entries from earlier tokens are
                // kept when later ones are added.
                tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar6);
                tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // After the last query token the builder's Query holds every query entry the
                // tokens added.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is fixed only after the last query token, so every query entry is in
                // the URI; anything applied after this line can only change headers, as the basic
                // token below does.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token comes from a different provider but is added to the same list,
                // so it also enters rate-limit mode on a 429 reply.
                Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar7);
                // It is applied as a header, so applying it after RequestUri was set loses
                // nothing.
                tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                // The helper chooses an Accept value from the offered JSON type; a null result
                // leaves the Accept header unset.
                string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // A new HttpMethod built from the text "GET" compares equal to HttpMethod.Get.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Taken in UTC just before sending, so the logged duration leaves out the URL and
                // credential work above.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // SendAsync does not throw on error status codes, so 4xx and 5xx replies reach the
                // code below just as successes do; transport failures, timeouts and cancellation
                // go to the catch block.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string before the response message is disposed
                    // at the end of this block; no cancellation token is passed to this read.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object receives its own logger, the request and response
                    // messages, the body text, the unfilled path template, the send time and the
                    // shared serializer options.
                    var apiResponseLocalVar = new IssueGetCommentApiResponse(LoggerFactory.CreateLogger<IssueGetCommentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging runs before the event, so the log line is written even if an event
                    // handler then throws.
                    AfterIssueGetCommentDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                    // Raised for every status, including 429 and other errors, so handlers have to
                    // check the status code themselves; a handler that throws sends control into
                    // the catch block.
                    Events.ExecuteOnIssueGetComment(apiResponseLocalVar);
                    // Only status 429 triggers rate limiting; other error statuses return normally
                    // and leave the tokens untouched.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Every collected token is marked, header and query alike, with no attempt
                        // to single out one credential.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // Returned for any status; the caller decides what a non-success code means.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception _exception)
        {
            // The path reported is the builder's path at the moment of failure: the substituted
            // path if failure came after URL building, otherwise the builder's initial path.
            OnErrorIssueGetCommentDefaultImplementation(_exception, "/repos/{owner}/{repo}/issues/comments/{id}", uriBuilderLocalVar.Path, owner, repo, id);
            // Raised after logging and before rethrowing, so subscribers see every failure,
            // including validation errors and cancellation.
            Events.ExecuteOnErrorIssueGetComment(_exception);
            // A bare throw keeps the original exception and its stack trace for the caller.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetCommentReactions(string owner, string repo)
    {
        // Same null-only check as the other validators; empty strings are not rejected.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // A failure here happens before any provider call or network traffic.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    private void AfterIssueGetCommentReactionsDefaultImplementation(IIssueGetCommentReactionsApiResponse apiResponseLocalVar, string owner, string repo, long id)
    {
        // Uses the same timing and status log format as the other success hooks, so log lines from
        // all these endpoints line up.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="id"></param>
    private void OnErrorIssueGetCommentReactionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
    {
        // The comment id and path arguments are not part of the message; only the exception
        // carries detail.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get a list of reactions from a comment of an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">the comment identifier</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentReactionsApiResponse> IssueGetCommentReactionsOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // A null result from this wrapper can mean a network failure, cancellation or a null
        // argument; the log and error event are the only way to tell these apart.
        try
        {
            // All arguments are passed through unchanged to the throwing version.
            return await this.IssueGetCommentReactionsAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Yields null for the interface type.
            return default;
        }
    }

    /// <summary>
    /// Get a list of reactions from a comment of an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">the comment identifier</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/><see cref="IIssueGetCommentReactionsApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentReactionsApiResponse> IssueGetCommentReactionsAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the catch block's path report, as in the other request methods.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

        try
        {
            // Runs first so a null owner or repo fails before credentials are fetched.
            ValidateIssueGetCommentReactions(owner, repo);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}/reactions" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}/reactions";
                // The escaped brace token is matched exactly, so a template token spelled
                // differently would stay in the path unreplaced.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", System.Uri.EscapeDataString(repo.ToString()));
                // Only the comment id is substituted here; no issue index appears in this path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "id" + "%7D", System.Uri.EscapeDataString(id.ToString()));

                // No filters are added for this endpoint, so the collection receives only what the
                // query tokens put in.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Every credential used is listed so a 429 reply can rate-limit all of them.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Header keys are fetched and applied one at a time, in this order.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar1);
                tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar3);
                tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                // The first query key; from here the shared collection, not the request headers,
                // is written.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar4);
                tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is reassigned after each query token so the builder stays in step with the
                // collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar5);
                tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar6);
                tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after all query tokens so none of their entries is left out of the URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Added to the list as well, so a 429 reply also puts the basic token into
                // rate-limit mode.
                Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar7);
                tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                // A null Accept value leaves the header out rather than adding an empty one.
                string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // UTC send time that the response object uses with its own download time for the
                // logged duration.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // The response is disposed when this block exits, after the return value has been
                // built from it.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // Read as text before disposal so the response object keeps the body after the
                    // message is gone.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Receives the unfilled path template rather than the substituted path.
                    var apiResponseLocalVar = new IssueGetCommentReactionsApiResponse(LoggerFactory.CreateLogger<IssueGetCommentReactionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", requestedAtLocalVar, _jsonSerializerOptions);

                    // The owner, repo and id are passed to the hook, but it logs only timing,
                    // status and path.
                    AfterIssueGetCommentReactionsDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                    // Fired before the 429 check, so handlers run even for rate-limited replies.
                    Events.ExecuteOnIssueGetCommentReactions(apiResponseLocalVar);
                    // Rate limiting depends only on the status code of this reply.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Every token in the list, including the basic token, is marked.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // The typed response is returned whatever the status code.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception _exception)
        {
            // The reactions template and the builder's current path go to the error hook; the path
            // is partial or initial if the failure came early.
            OnErrorIssueGetCommentReactionsDefaultImplementation(_exception, "/repos/{owner}/{repo}/issues/comments/{id}/reactions", uriBuilderLocalVar.Path, owner, repo, id);
            // Subscribers see the exception before it is rethrown to the caller.
            Events.ExecuteOnErrorIssueGetCommentReactions(_exception);
            // Rethrows without wrapping, so callers catch the original exception type.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetComments(string owner, string repo)
    {
        // Null-only check; index is a long and is never checked.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // Null repo fails here, before any URL building.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    /// <param name="since"></param>
    /// <param name="before"></param>
    private void AfterIssueGetCommentsDefaultImplementation(IIssueGetCommentsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<System.DateTime> since, Option<System.DateTime> before)
    {
        // The since and before filters are received but not written to the log; only timing,
        // status and path are.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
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
    /// <param name="since"></param>
    /// <param name="before"></param>
    private void OnErrorIssueGetCommentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<System.DateTime> since, Option<System.DateTime> before)
    {
        // Logs the exception only; the filter values passed in are not part of the message.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Gets Issue Comments
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentsApiResponse> IssueGetCommentsOrDefaultAsync(string owner, string repo, long index, Option<System.DateTime> since = default, Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from the inner call, whatever its type, becomes a null result.
        try
        {
            // The optional filters are forwarded as received, so unset options stay unset.
            return await this.IssueGetCommentsAsync(owner, repo, index, since, before, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Callers get null on any failure and must check for it.
            return default;
        }
    }

    /// <summary>
    /// Gets Issue Comments
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/><see cref="IIssueGetCommentsApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentsApiResponse> IssueGetCommentsAsync(string owner, string repo, long index, Option<System.DateTime> since = default, Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try for the catch block's path report.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

        try
        {
            // Validation first, so null arguments fail without provider calls.
            ValidateIssueGetComments(owner, repo);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Template for the issue's comment list; a base path of "/api/v1" gives
                // "/api/v1/repos/{owner}/{repo}/issues/{index}/comments" before substitution.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/comments" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/comments";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The issue index is substituted as decimal text; no range check is applied.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "index" + "%7D", System.Uri.EscapeDataString(index.ToString()));

                // This collection gathers the optional filters first and the query tokens later.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Added only when the option is set, so an unset since is left out rather than
                // sent as a default DateTime; the value is formatted with the round-trip specifier
                // "o".
                if (since.IsSet)
                    parseQueryStringLocalVar["since"] = Mivaza.Net.Client.ClientUtils.ParameterToString(since.Value, @"o");
                // Same rule for before: present only when set, formatted with "o".
                if (before.IsSet)
                    parseQueryStringLocalVar["before"] = Mivaza.Net.Client.ClientUtils.ParameterToString(before.Value, @"o");

                // The filters are written to the builder once here; the query tokens below then
                // append to the same collection, so a set since is followed by whatever entries
                // the tokens add.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Every credential used for this request is collected here for 429 handling.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Header tokens first; they do not touch the query built above.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar1);
                tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar3);
                tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar4);
                // This token's entry goes into the collection that already holds the filters, so
                // neither overwrites the other unless they share a name.
                tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Rebuilding Query after each token keeps the filters and token entries together
                // in the builder.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar5);
                tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar6);
                tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Fixed only after the filters and all query tokens have been written.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Applied after RequestUri is set since it touches only headers.
                Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar7);
                tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                // Picks the Accept value from the JSON type offered; a null result leaves the
                // header unset.
                string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // UTC time taken just before the send; the logged duration starts here.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // A non-success status reaches the code below rather than throwing; only transport
                // errors and cancellation go to the catch block.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The full body is read into memory as a string before the message is
                    // disposed.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built with the comments template and the shared serializer options.
                    var apiResponseLocalVar = new IssueGetCommentsApiResponse(LoggerFactory.CreateLogger<IssueGetCommentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/comments", requestedAtLocalVar, _jsonSerializerOptions);

                    // The filters are passed to the hook, but it logs only timing, status and
                    // path.
                    AfterIssueGetCommentsDefaultImplementation(apiResponseLocalVar, owner, repo, index, since, before);

                    // Fired for every status; a throwing handler sends control into the catch
                    // block.
                    Events.ExecuteOnIssueGetComments(apiResponseLocalVar);
                    // Only a 429 reply changes token state.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // All collected tokens enter rate-limit mode together.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // Returned whatever the status code.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception _exception)
        {
            // Reports the template and the builder's current path along with the filters, which
            // the hook does not log.
            OnErrorIssueGetCommentsDefaultImplementation(_exception, "/repos/{owner}/{repo}/issues/{index}/comments", uriBuilderLocalVar.Path, owner, repo, index, since, before);
            // Error subscribers are notified before the rethrow.
            Events.ExecuteOnErrorIssueGetComments(_exception);
            // The original exception reaches the caller unchanged.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetCommentsAndTimeline(string owner, string repo)
    {
        // Null-only check for the timeline request; page and limit are not checked here.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // A null repo stops the request before the URL is built.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    /// <param name="since"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="before"></param>
    private void AfterIssueGetCommentsAndTimelineDefaultImplementation(IIssueGetCommentsAndTimelineApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<System.DateTime> since, Option<int> page, Option<int> limit, Option<System.DateTime> before)
    {
        // Receives page, limit and the time filters but logs only timing, status and path.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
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
    /// <param name="since"></param>
    /// <param name="page"></param>
    /// <param name="limit"></param>
    /// <param name="before"></param>
    private void OnErrorIssueGetCommentsAndTimelineDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<System.DateTime> since, Option<int> page, Option<int> limit, Option<System.DateTime> before)
    {
        // Only the exception and a fixed text are logged; paging values are not included.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List all comments and events on an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentsAndTimelineApiResponse> IssueGetCommentsAndTimelineOrDefaultAsync(string owner, string repo, long index, Option<System.DateTime> since = default, Option<int> page = default, Option<int> limit = default, Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any failure in the timeline request becomes a null result here.
        try
        {
            // The argument order here is since, page, limit, before, matching the throwing
            // method's parameter order.
            return await this.IssueGetCommentsAndTimelineAsync(owner, repo, index, since, page, limit, before, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Null signals failure; details are only in the log and the error event.
            return default;
        }
    }

    /// <summary>
    /// List all comments and events on an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
    /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/><see cref="IIssueGetCommentsAndTimelineApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetCommentsAndTimelineApiResponse> IssueGetCommentsAndTimelineAsync(string owner, string repo, long index, Option<System.DateTime> since = default, Option<int> page = default, Option<int> limit = default, Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the error path report.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

        try
        {
            // Runs before URL and credential work.
            ValidateIssueGetCommentsAndTimeline(owner, repo);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Timeline template; a root base "/" gives
                // "/repos/{owner}/{repo}/issues/{index}/timeline" before substitution.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/timeline" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/timeline";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The issue index goes in as decimal text with no range check.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "index" + "%7D", System.Uri.EscapeDataString(index.ToString()));

                // Holds the optional filters and paging values first, then the query tokens'
                // entries.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // since is sent only when set, formatted with "o".
                if (since.IsSet)
                    parseQueryStringLocalVar["since"] = Mivaza.Net.Client.ClientUtils.ParameterToString(since.Value, @"o");
                // page is sent only when set; no default of 1 is applied here, so an unset page
                // leaves the parameter out entirely.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, @"o");
                // limit is sent only when set, with no range check, so zero or negative values go
                // to the server as given.
                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, @"o");
                // before is sent only when set, formatted with "o".
                if (before.IsSet)
                    parseQueryStringLocalVar["before"] = Mivaza.Net.Client.ClientUtils.ParameterToString(before.Value, @"o");

                // With none of the four options set, Query is empty at this point and only the
                // query tokens add entries.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Credentials for this request are collected for 429 handling.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Header tokens are fetched one at a time, each awaiting the cancellation token.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar1);
                tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar3);
                tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar4);
                // Adds to the collection that already holds the paging and filter entries.
                tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // The builder mirrors the collection after every query token.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar5);
                tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar6);
                tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after every query entry is in place.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token goes into the header set and the rate-limit list.
                Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar7);
                // Applied as a header after the URI is set, so the URI is unaffected.
                tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                // A null Accept value leaves the Accept header unset.
                string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // Method set last among the request properties; SendAsync uses whatever is set
                // here.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // UTC send time used for the logged duration.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // Error status codes arrive here rather than throwing.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // Body text is read in full before the response message is disposed.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built with the timeline template and the shared serializer options.
                    var apiResponseLocalVar = new IssueGetCommentsAndTimelineApiResponse(LoggerFactory.CreateLogger<IssueGetCommentsAndTimelineApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/timeline", requestedAtLocalVar, _jsonSerializerOptions);

                    // All paging and filter values go to the hook, which logs only timing, status
                    // and path.
                    AfterIssueGetCommentsAndTimelineDefaultImplementation(apiResponseLocalVar, owner, repo, index, since, page, limit, before);

                    // Handlers run for every status, including 429.
                    Events.ExecuteOnIssueGetCommentsAndTimeline(apiResponseLocalVar);
                    // A 429 reply is the only case that changes token state.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Every collected token is marked, whichever one the server counted.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // Returned for any status; paging over results is left to the caller.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception _exception)
        {
            // Passes the template and the builder's current path; the path lacks substitutions if
            // the failure came before URL building.
            OnErrorIssueGetCommentsAndTimelineDefaultImplementation(_exception, "/repos/{owner}/{repo}/issues/{index}/timeline", uriBuilderLocalVar.Path, owner, repo, index, since, page, limit, before);
            // Error subscribers are told before the exception leaves this method.
            Events.ExecuteOnErrorIssueGetCommentsAndTimeline(_exception);
            // Bare rethrow keeps the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetIssue(string owner, string repo)
    {
        // Same null-only rule as the other validators.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // Index is not checked; only owner and repo are.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    private void AfterIssueGetIssueDefaultImplementation(IIssueGetIssueApiResponse apiResponseLocalVar, string owner, string repo, long index)
    {
        // Logs elapsed seconds, status and path once per completed request.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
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
    private void OnErrorIssueGetIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
    {
        // The index and path arguments are not included in the message.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue to get</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetIssueApiResponse> IssueGetIssueOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // All exception types are swallowed here, cancellation included.
        try
        {
            // Forwards owner, repo, index and the cancellation token unchanged.
            return await this.IssueGetIssueAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // A null result is the only failure signal callers get from this wrapper.
            return default;
        }
    }

    /// <summary>
    /// Get an issue
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue to get</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/><see cref="IIssueGetIssueApiResponse"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetIssueApiResponse> IssueGetIssueAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can still read its Path.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

        try
        {
            // Validation precedes any provider call.
            ValidateIssueGetIssue(owner, repo);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Single-issue template; a base path of "/api/v1" gives
                // "/api/v1/repos/{owner}/{repo}/issues/{index}".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The index is substituted last, as decimal text.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "index" + "%7D", System.Uri.EscapeDataString(index.ToString()));

                // No filters exist for this endpoint, so the collection holds only what the query
                // tokens add.
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Credentials used for this request, kept for 429 handling.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Header tokens are applied in the order of these calls.
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar1);
                tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar2);
                tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar3);
                tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar4);
                // The first query token writes into the still-empty collection.
                tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is rebuilt from the collection after each query token.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar5);
                tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar6);
                tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The URI is fixed once all query entries are present.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Added to the rate-limit list like the key tokens.
                Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenLocalVar7);
                // Applied as a header, so setting it after the URI loses nothing.
                tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // GET with no body; no content is set on the request.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Taken in UTC just before the send.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // Error statuses do not throw here; only transport errors and cancellation reach
                // the catch block.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // Read in full as text before disposal.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object gets the single-issue template and the shared serializer
                    // options.
                    var apiResponseLocalVar = new IssueGetIssueApiResponse(LoggerFactory.CreateLogger<IssueGetIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logs before the event so the line is written even if a handler throws.
                    AfterIssueGetIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                    // Raised for every status code.
                    Events.ExecuteOnIssueGetIssue(apiResponseLocalVar);
                    // Only 429 triggers rate limiting.
                    if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // Each collected token, header and query alike, enters rate-limit mode.
                        foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // Returned regardless of status.
                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception _exception)
        {
            // The error hook receives the template and the builder's path as it stood when the
            // failure happened.
            OnErrorIssueGetIssueDefaultImplementation(_exception, "/repos/{owner}/{repo}/issues/{index}", uriBuilderLocalVar.Path, owner, repo, index);
            // Error subscribers see the exception before it is rethrown.
            Events.ExecuteOnErrorIssueGetIssue(_exception);
            // The caller receives the original exception unchanged.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <exception cref="System.ArgumentNullException"></exception>
    private void ValidateIssueGetIssueAttachment(string owner, string repo)
    {
        // Null-only check for the attachment request; the index and attachment id are not checked.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        // Rejects a null repo with ArgumentNullException.
        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="index"></param>
    /// <param name="attachmentId"></param>
    private void AfterIssueGetIssueAttachmentDefaultImplementation(IIssueGetIssueAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long index, long attachmentId)
    {
        // Both the index and the attachment id are received, but only timing, status and path are
        // logged.
        this.Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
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
    /// <param name="attachmentId"></param>
    private void OnErrorIssueGetIssueAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long attachmentId)
    {
        // Logs the exception with a fixed message; the attachment id is not included.
        this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get an issue attachment
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">When fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="attachmentId">id of the attachment to get</param>
    /// <param name="cancellationToken">Cancellationtoken to cancel the request.</param>
    /// <returns><see cref="Task"/></returns>
    public async System.Threading.Tasks.Task<IIssueGetIssueAttachmentApiResponse> IssueGetIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from IssueGetIssueAttachmentAsync is caught here, cancellation included.
        try
        {
            // Passes owner, repo, index, attachment id and the cancellation token through
            // unchanged.
            return await this.IssueGetIssueAttachmentAsync(owner, repo, index, attachmentId, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Returns null for the interface type, so callers must check before using the result.
            return default;
        }
    }
}
