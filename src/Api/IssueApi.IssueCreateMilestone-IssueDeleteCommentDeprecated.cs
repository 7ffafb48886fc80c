/*
 * Sends issue-related HTTP calls: creating a milestone (POST with an optional JSON or stream body)
 * and three kinds of delete (an issue, a comment by id alone, and a comment reached through an
 * issue index). Each public call validates its arguments, fills a path template on top of the
 * client's base address, and fetches keys from ApiKeyProvider and a basic credential from
 * BasicTokenProvider. It attaches those as headers or query parameters, sends the request and
 * wraps the reply in a typed response object. After the reply, a default hook logs timing, the
 * Events hub is notified, and a 429 status puts every token used on that request into rate
 * limiting. Failures are logged, raised as error events and rethrown, while each OrDefault wrapper
 * turns any exception into a null result.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api;

/// <inheritdoc cref="IIssueApi" />
public sealed partial class IssueApi : IIssueApi
{
        /// <inheritdoc />
        public async Task<IIssueCreateMilestoneApiResponse> IssueCreateMilestoneAsync(string owner, string repo, Option<CreateMilestoneOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can pass whatever path has been built so
            // far to the error hook; if validation throws first, the builder still holds its
            // default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Argument checks run inside the try, so a validation exception also goes through
                // the error hook and error event before it is rethrown.
                ValidateIssueCreateMilestone(owner, repo, body);

                // The request message is disposed when this block ends, which happens after the
                // response object has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // When the base address has no path of its own (AbsolutePath is "/"), the
                    // template is used as is; otherwise it is appended, so a base path of /api/v1
                    // yields /api/v1/repos/{owner}/{repo}/milestones.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/milestones" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/milestones";
                    // UriBuilder escapes the braces when Path is assigned, so the placeholder is
                    // searched for in its escaped form %7Bowner%7D rather than {owner}; with owner
                    // org1 and repo proj1 the path becomes /repos/org1/proj1/milestones.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts an empty, URL-encoding query collection that the query-based tokens
                    // below add to; its ToString output becomes the query string.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // An unset body sends no content at all; a body whose value is a Stream is
                    // streamed unchanged, and anything else is serialized to JSON with the shared
                    // serializer options.
                    if (body.IsSet)
                            httpRequestMessageLocalVar.Content = (body.Value as object as Stream) != null
                                ? new StreamContent((body.Value as object as Stream)!)
                                : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects every token applied to this request so that all of them can be put
                    // into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three keys are written as headers and three as query parameters; the lookups
                    // run one after another, each awaiting the provider with the caller's
                    // cancellation token.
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

                    // UseInQuery adds to the shared collection, and Query is reassigned after each
                    // token so the builder always reflects every key added so far.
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

                    // The URI is fixed only after the last query token has been added; setting it
                    // earlier would leave later query keys out of the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is requested with an empty name and written only as a
                    // header, so it can follow the URI assignment without touching the query.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");
                    // If the selector returns null or no body was set, no content type is written;
                    // otherwise the body is labelled with the chosen JSON type.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]{"application/json"}
                    );
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    // Accept asks for JSON whenever the selector returns a type; a null result
                    // leaves the header unset.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    // The method is set last, after headers and URI, but before sending, which is
                    // all HttpClient needs.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // Taken just before sending; the response object keeps it as its request time,
                    // and the after-hook logs the gap to the download time in seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Leaving these blocks disposes the response and then the request, so the body
                    // is read into a string first and handed to the response wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the unfilled path template, not the path with owner
                        // and repo substituted.
                        IssueCreateMilestoneApiResponse apiResponseLocalVar = new IssueCreateMilestoneApiResponse(LoggerFactory.CreateLogger<IssueCreateMilestoneApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/milestones", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after-hook logs first, then subscribers to the response
                        // event run, both before the rate-limit check.
                        AfterIssueCreateMilestoneDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnIssueCreateMilestone(apiResponseLocalVar);

                        // A 429 reply marks every gathered token, header keys, query keys and the
                        // basic credential alike, as rate limited; the response is still returned
                        // rather than thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs through the default error hook, raises the error event, then rethrows with
                // a bare throw so the original stack trace is kept and callers still see the
                // exception.
                OnErrorIssueCreateMilestoneDefaultImplementation(e, "/repos/{owner}/{repo}/milestones", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorIssueCreateMilestone(e);
                throw;
            }
        }

        /// <summary>
        /// Only the string route values are checked; index is a long and cannot be null, and its
        /// value is not range checked here.
        /// </summary>
        private void ValidateIssueDelete(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterIssueDeleteDefaultImplementation(IIssueDeleteApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // Message template placeholders are matched to arguments by position, not by their
            // number, so {0,-9}, {1} and {3} receive elapsed seconds (left-aligned to nine
            // characters), status code and path in that order; for 0.25 seconds and OK the line
            // starts with "0.25      | OK | ".
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only the exception is logged; the path template, filled path and route values are
        /// accepted but not written.
        /// </summary>
        private void OnErrorIssueDeleteDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssueDeleteApiResponse> IssueDeleteOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // Any exception from IssueDeleteAsync, including validation errors and cancellation,
            // becomes a null result, so callers must check for null; logging and the error event
            // have already happened inside IssueDeleteAsync.
            try
            {
                return await IssueDeleteAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The null-forgiving operator lets null pass through the non-nullable return type,
                // so the signature gives callers no warning.
                return null!;
            }
        }

        /// <inheritdoc />
        /// <exception cref="HttpRequestException">Thrown when fails to make API call.</exception>
        public async Task<IIssueDeleteApiResponse> IssueDeleteAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // As in the create call, kept outside the try so the error hook receives the partly
            // built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before any network or token work, so a null owner or repo fails without
                // contacting either provider.
                ValidateIssueDelete(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The issue number is its own path segment; index 42 with owner org1 and repo
                    // proj1 gives /repos/org1/proj1/issues/42.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // EscapeDataString leaves digits and a leading minus sign unchanged, so the
                    // number appears in the path as written.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Unlike the create call there is no body, so no content type or Accept header
                    // is chosen; only the tokens and the method follow.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The key names, their order and whether each goes into a header or the query
                    // match the create call, so a change to the credential set has to be repeated
                    // in every method.
                    ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    // Each query key is added before the next is fetched, and Query is rebuilt
                    // from the whole collection each time.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after the third query token, so all three query keys are part of
                    // the request URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");
                    // DELETE is sent with no content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the route template with {index} still in it, not the
                        // number used.
                        IssueDeleteApiResponse apiResponseLocalVar = new IssueDeleteApiResponse(LoggerFactory.CreateLogger<IssueDeleteApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueDeleteDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        Events.ExecuteOnIssueDelete(apiResponseLocalVar);

                        // Same 429 handling as the create call: every token in the list, including
                        // the basic credential, begins rate limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets both the template and the builder's current path, which may
                // already contain the filled owner, repo and index, or only the default path if
                // validation failed.
                OnErrorIssueDeleteDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}", uriBuilderLocalVar.Path, owner, repo, index);
                Events.ExecuteOnErrorIssueDelete(e);
                throw;
            }
        }

        /// <summary>
        /// Same checks as the issue-delete validator; id is a long and is not inspected.
        /// </summary>
        private void ValidateIssueDeleteComment(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        private void AfterIssueDeleteCommentDefaultImplementation(IIssueDeleteCommentApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // Same log line as the other after-hooks; owner, repo and id are accepted but not part
            // of the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorIssueDeleteCommentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssueDeleteCommentApiResponse> IssueDeleteCommentOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            // Wraps IssueDeleteCommentAsync and returns null on any exception, after that method
            // has already logged it and raised its error event.
            try
            {
                return await IssueDeleteCommentAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null!;
            }
        }

        /// <inheritdoc />
        /// <exception cref="HttpRequestException">Thrown when fails to make API call.</exception>
        public async Task<IIssueDeleteCommentApiResponse> IssueDeleteCommentAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the other calls: the catch block
            // reports its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateIssueDeleteComment(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Comments are addressed by id alone, without an issue number; id 7 under
                    // org1/proj1 gives /repos/org1/proj1/issues/comments/7.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/comments/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/comments/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Only the id placeholder needs filling besides owner and repo, because this
                    // template has no {index}.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after all three query keys have been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");
                    // DELETE with no body, so no content headers are written.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The stored path is the comments template, not the filled path with the
                        // id.
                        IssueDeleteCommentApiResponse apiResponseLocalVar = new IssueDeleteCommentApiResponse(LoggerFactory.CreateLogger<IssueDeleteCommentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/comments/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueDeleteCommentDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnIssueDeleteComment(apiResponseLocalVar);

                        // A 429 reply rate-limits all seven gathered tokens, and the response is
                        // still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs, raises the comment-delete error event and rethrows, so only the OrDefault
                // wrapper hides the failure.
                OnErrorIssueDeleteCommentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/comments/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorIssueDeleteComment(e);
                throw;
            }
        }

        /// <summary>
        /// Checks only owner and repo; neither index nor id can be null, and neither value is range
        /// checked.
        /// </summary>
        private void ValidateIssueDeleteCommentDeprecated(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Here index is an int, unlike the long index of the issue delete; the log line itself
        /// uses neither index nor id.
        /// </summary>
        private void AfterIssueDeleteCommentDeprecatedDefaultImplementation(IIssueDeleteCommentDeprecatedApiResponse apiResponseLocalVar, string owner, string repo, int index, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorIssueDeleteCommentDeprecatedDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int index, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />
        public async Task<IIssueDeleteCommentDeprecatedApiResponse> IssueDeleteCommentDeprecatedOrDefaultAsync(string owner, string repo, int index, long id, CancellationToken cancellationToken = default)
        {
            // Returns null for any exception from IssueDeleteCommentDeprecatedAsync, including
            // cancellation, after that method has logged and raised its error event.
            try
            {
                return await IssueDeleteCommentDeprecatedAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null!;
            }
        }

        /// <inheritdoc />
        /// <exception cref="HttpRequestException">Thrown when fails to make API call.</exception>
        public async Task<IIssueDeleteCommentDeprecatedApiResponse> IssueDeleteCommentDeprecatedAsync(string owner, string repo, int index, long id, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook receives whatever path was built before the
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateIssueDeleteCommentDeprecated(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This template carries both an issue number and a comment id; index 3 and id
                    // 7 under org1/proj1 give /repos/org1/proj1/issues/3/comments/7.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/comments/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/comments/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Both numeric placeholders must be replaced separately; leaving one out would
                    // send its escaped braces as literal text in the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);

                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);

                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);

                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);

                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);

                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar6 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);

                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after the last query key, as in the other calls, so the URI includes
                    // all three query tokens.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);

                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");
                    // DELETE with no content, like the other two deletes.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the two-placeholder template rather than the concrete
                        // issue and comment numbers.
                        IssueDeleteCommentDeprecatedApiResponse apiResponseLocalVar = new IssueDeleteCommentDeprecatedApiResponse(LoggerFactory.CreateLogger<IssueDeleteCommentDeprecatedApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/issues/{index}/comments/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterIssueDeleteCommentDeprecatedDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnIssueDeleteCommentDeprecated(apiResponseLocalVar);

                        // Same 429 rule as the other calls: every token in the list is put into
                        // rate limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives both index and id along with the template and partial
                // path, though the default hook logs only the exception.
                OnErrorIssueDeleteCommentDeprecatedDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/comments/{id}", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorIssueDeleteCommentDeprecated(e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the delete validators, this one also checks an optional body: leaving content
        /// unset is allowed, but setting it explicitly to null throws ArgumentNullException.
        /// </summary>
        private void ValidateIssueDeleteCommentReaction(string owner, string repo, Option<EditReactionOption?> content)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // IsSet tells an omitted option apart from one set to null, so only the explicit null
            // is rejected.
            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content));
        }
}
