/*
 * Sends the two HTTP calls for a user's ActivityPub person resource: a GET of the person and a
 * POST to that user's inbox. Each call builds its URI from HttpClient.BaseAddress plus a path
 * template. It then gets six API-key tokens and one basic token from the shared providers and
 * attaches each as a header or query parameter. It sends the request, wraps the status and full
 * body text in a nested response type, logs, and raises the matching event in
 * ActivitypubApiEvents; on status 429 it tells every token it used to begin rate limiting.
 * Failures are logged, reported through the error event and rethrown, and the OrDefault wrappers
 * turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed class ActivitypubApi : IActivitypubApi
{
    /// <summary>
    /// Taken once from the provider and handed to every response object this instance builds, so
    /// their Ok() calls deserialize with these settings.
    /// </summary>
    private JsonSerializerOptions _jsonSerializerOptions;

    /// <summary>
    /// The logger factory.
    /// </summary>
    public ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// The logger.
    /// </summary>
    public ILogger<ActivitypubApi> Logger { get; }

    /// <summary>
    /// The http client.
    /// </summary>
    public HttpClient HttpClient { get; }

    /// <summary>
    /// The api events.
    /// </summary>
    public ActivitypubApiEvents Events { get; }

    /// <summary>
    /// The token provider.
    /// </summary>
    public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

    /// <summary>
    /// The token provider.
    /// </summary>
    public TokenProvider<BasicToken> BasicTokenProvider { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivitypubApi"/> class.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="loggerFactory"></param>
    /// <param name="httpClient"></param>
    /// <param name="jsonSerializerOptionsProvider"></param>
    /// <param name="activitypubApiEvents"></param>
    /// <param name="apiKeyProvider"></param>
    /// <param name="basicTokenProvider"></param>
    public ActivitypubApi(ILogger<ActivitypubApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, ActivitypubApiEvents activitypubApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
    {
        // The providers and options stored here are shared by every call on this instance; each
        // request asks the providers for fresh tokens by key rather than caching them.
        _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
        LoggerFactory = loggerFactory;
        Logger = LoggerFactory.CreateLogger<ActivitypubApi>();
        HttpClient = httpClient;
        Events = activitypubApiEvents;
        ApiKeyProvider = apiKeyProvider;
        BasicTokenProvider = basicTokenProvider;
    }

    /// <summary>
    /// Returns the Person as an Activity
    /// Returns the person who owns the individual Inbox as an Activity in application/activity+json format
    /// </summary>
    /// <param name="userId">ID of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IActivitypubPersonApiResponse</returns>
    public async Task<IActivitypubPersonApiResponse?> ActivitypubPersonOrDefaultAsync(
        int userId,
        CancellationToken cancellationToken = default
    )
    {
        // Any exception from the full call ends here as null, including cancellation through
        // cancellationToken, a missing token key or an unreadable body; the error hook and error
        // event inside ActivitypubPersonAsync have already run before the rethrow reaches this
        // catch.
        try
        {
            return await ActivitypubPersonAsync(userId, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the Person as an Activity
    /// Returns the person who owns the individual Inbox as an Activity in application/activity+json format
    /// </summary>
    /// <param name="userId">ID of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IActivitypubPersonApiResponse</returns>
    public async Task<IActivitypubPersonApiResponse> ActivitypubPersonAsync(
        int userId,
        CancellationToken cancellationToken = default
    )
    {
        // Declared outside the try so the catch block can report the path built so far; if the
        // failure comes before the path is set, the builder still holds its initial path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // BaseAddress must be set on the HttpClient; a null one fails here with
                // NullReferenceException, which the catch below logs, reports and rethrows. Only
                // host, port and scheme are copied here, and the base path is handled on the next
                // lines.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                // Setting UriBuilder.Path escapes the braces, which is why the next line searches
                // for %7Buser-id%7D. Example: base path /api and userId 42 give
                // /api/activitypub/user-id/%7Buser-id%7D, then /api/activitypub/user-id/42. A base
                // path of exactly / is dropped so the result does not begin with two slashes.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/activitypub/user-id/{user-id}" : HttpClient.BaseAddress!.AbsolutePath + "/activitypub/user-id/{user-id}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Buser-id%7D", Uri.EscapeDataString(userId.ToString()));


                // Starts empty and collects the parameters of the query-placed tokens; after each
                // one, Query is rebuilt from the whole collection so the builder carries every
                // parameter gathered so far.
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                // Every token attached to this request is recorded here so a 429 response can put
                // all of them, and only them, into rate limiting.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Each GetAsync is awaited before anything is sent. A provider that holds tokens
                // back, as RateLimitProvider does by waiting on a channel, therefore delays the
                // send until one is free, and cancellationToken also cancels that wait. With
                // RateLimitProvider a key that has no channel throws KeyNotFoundException, and
                // keys are compared case-sensitively, so Sudo and sudo are separate keys.
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                // The query-placed tokens follow; each adds to the shared collection, and the
                // Query assignment after it writes the collection back into the builder.
                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                // Assigned only after the last query token so the URI includes every query
                // parameter; header tokens do not touch the URI, which is why the basic token can
                // be added afterwards.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");


                // Only the GET asks for a response type; the inbox POST sets no Accept header. The
                // null check skips the header when SelectHeaderAccept returns nothing.
                string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // Taken right before sending, after all token waits, so the response's RequestedAt
                // does not include time spent waiting for tokens.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                // The response message is disposed when this block ends; the body has already been
                // read into a string, and that string is what Ok() later deserializes.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response receives the path template, not the filled-in path.
                    var apiResponseLocalVar = new ActivitypubPersonApiResponse(LoggerFactory.CreateLogger<ActivitypubPersonApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/activitypub/user-id/{user-id}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The logging hook runs before event subscribers, so its entry precedes
                    // anything a handler writes.
                    AfterActivitypubPersonDefaultImplementation(apiResponseLocalVar, userId);

                    // Subscribers run inside the try. An exception thrown by a handler is logged,
                    // raised through the error event and rethrown as if the request had failed,
                    // and the 429 step below is then skipped.
                    Events.ExecuteOnActivitypubPerson(apiResponseLocalVar);

                    // Only status 429 starts rate limiting; every other status, errors included,
                    // is returned as a normal response without throwing.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exception)
        {
            // Logs first, then notifies error subscribers, then rethrows with the original stack
            // trace. uriBuilderLocalVar.Path is the concrete path, for example
            // /activitypub/user-id/42, while the template argument stays unfilled.
            OnErrorActivitypubPersonDefaultImplementation(exception, "/activitypub/user-id/{user-id}", uriBuilderLocalVar.Path, userId);
            Events.ExecuteOnErrorActivitypubPerson(exception);
            throw;
        }
    }

    /// <summary>
    /// Send a Person as an Activity to the individual&#x27;s Inbox
    /// Send a Person object as an Activity to the individual&#x27;s Inbox
    /// </summary>
    /// <param name="userId">ID of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IActivitypubPersonInboxApiResponse</returns>
    public async Task<IActivitypubPersonInboxApiResponse?> ActivitypubPersonInboxOrDefaultAsync(
        int userId,
        CancellationToken cancellationToken = default
    )
    {
        // Same wrapping as ActivitypubPersonOrDefaultAsync: any failure, cancellation included,
        // becomes null after the inner method has logged it and raised its error event.
        try
        {
            return await ActivitypubPersonInboxAsync(userId, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Send a Person as an Activity to the individual&#x27;s Inbox
    /// Send a Person object as an Activity to the individual&#x27;s Inbox
    /// </summary>
    /// <param name="userId">ID of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IActivitypubPersonInboxApiResponse</returns>
    public async Task<IActivitypubPersonInboxApiResponse> ActivitypubPersonInboxAsync(
        int userId,
        CancellationToken cancellationToken = default
    )
    {
        // Follows the same steps as ActivitypubPersonAsync, with the path ending in /inbox and the
        // method POST.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                // Example: base path / and userId 7 give /activitypub/user-id/7/inbox.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/activitypub/user-id/{user-id}/inbox" : HttpClient.BaseAddress!.AbsolutePath + "/activitypub/user-id/{user-id}/inbox";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Buser-id%7D", Uri.EscapeDataString(userId.ToString()));


                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Same token order and placement as the GET: three header tokens, three query
                // tokens, then the basic token.
                ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar0);
                basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");


                // No content is assigned to the request, so the POST goes out with an empty body.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new ActivitypubPersonInboxApiResponse(LoggerFactory.CreateLogger<ActivitypubPersonInboxApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/activitypub/user-id/{user-id}/inbox", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterActivitypubPersonInboxDefaultImplementation(apiResponseLocalVar, userId);

                    Events.ExecuteOnActivitypubPersonInbox(apiResponseLocalVar);

                    // Same 429 handling as the GET: every token in the list, the basic token
                    // included, begins rate limiting.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (TokenBase tokenBase in tokenBaseLocalVars)
                        {
                            tokenBase.BeginRateLimit();
                        }
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception exception)
        {
            OnErrorActivitypubPersonInboxDefaultImplementation(exception, "/activitypub/user-id/{user-id}/inbox", uriBuilderLocalVar.Path, userId);
            Events.ExecuteOnErrorActivitypubPersonInbox(exception);
            throw;
        }
    }

    /// <summary>
    /// Called after the response object is built and before the event is raised.
    /// </summary>
    private void AfterActivitypubPersonDefaultImplementation(IActivitypubPersonApiResponse apiResponseLocalVar, int userId)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Called from the catch of ActivitypubPersonAsync before the error event; it logs the
    /// exception with a fixed message.
    /// </summary>
    private void OnErrorActivitypubPersonDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            int userId
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Counterpart of AfterActivitypubPersonDefaultImplementation for the inbox call, run before
    /// its event is raised.
    /// </summary>
    private void AfterActivitypubPersonInboxDefaultImplementation(IActivitypubPersonInboxApiResponse apiResponseLocalVar, int userId)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Counterpart of OnErrorActivitypubPersonDefaultImplementation for the inbox call, run before
    /// its error event.
    /// </summary>
    private void OnErrorActivitypubPersonInboxDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            int userId
    )
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Returns the Person as an Activity
    /// Returns the person who owns the individual Inbox as an Activity in application/activity+json format
    /// </summary>
    public class ActivitypubPersonApiResponse : ApiResponse, IActivitypubPersonApiResponse, IOk<ActivityPub?>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<ActivitypubApi.ActivitypubPersonApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="ActivitypubPersonApiResponse" />
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public ActivitypubPersonApiResponse(ILogger<ActivitypubApi.ActivitypubPersonApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }
        /// <summary>
        /// Returns true if the response was successful.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns when the Person has been retrieved
        /// </summary>
        /// <returns></returns>
        public ActivityPub? Ok()
        {
            // A status other than 200 returns null without reading the body, so a 404 yields null
            // rather than an exception; a 200 body that is the JSON literal null also yields null.
            if (!IsOk) return null;
            // Uses the serializer options held by the ApiResponse base; malformed JSON throws
            // JsonException to the caller.
            return JsonSerializer.Deserialize<ActivityPub>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to deserialize the Person has been retrieved
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool TryOk(out ActivityPub? result)
        {
            // Returns false both when the status is not 200 and when deserialization throws, but
            // only the throwing case is logged, always tagged as the 200 response. Example: status
            // 500 gives false and no log entry; status 200 with a truncated body gives false and
            // one error entry.
            result = default;
            try
            {
                result = Ok();
            }
            catch (Exception e)
            {
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// Send a Person as an Activity to the individual&#x27;s Inbox
    /// Send a Person object as an Activity to the individual&#x27;s Inbox
    /// </summary>
    public class ActivitypubPersonInboxApiResponse : ApiResponse, IActivitypubPersonInboxApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public ILogger<ActivitypubApi.ActivitypubPersonInboxApiResponse> Logger { get; }
        /// <summary>
        /// The <see cref="ActivitypubPersonInboxApiResponse" />
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public ActivitypubPersonInboxApiResponse(ILogger<ActivitypubApi.ActivitypubPersonInboxApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is No Content.
        /// </summary>
        public bool IsNoContent => 204 == (int)StatusCode;

        private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
