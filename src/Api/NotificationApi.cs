/*
 * Sends the notification-thread requests of a remote HTTP API over one shared HttpClient and wraps
 * each reply in a typed response object. Each public *Async method takes the same path: validate
 * arguments, build the URI from HttpClient.BaseAddress, a path template and whichever Option
 * parameters are set, attach six API-key tokens and one basic token, send, then log, raise the
 * success event and flag every used token when the status is 429. Any exception, whether from
 * validation or from an event handler, is logged, raised as an error event and rethrown. Each
 * *OrDefaultAsync method calls its *Async twin and turns any exception into null. The nested
 * response classes deserialize RawContent only when their status check matches.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.

/// <inheritdoc cref="INotificationApi" />
public sealed class NotificationApi : INotificationApi
{
    /// <summary>
    /// The logger factory.
    /// </summary>
    public Microsoft.Extensions.Logging.ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// The logger.
    /// </summary>
    public Microsoft.Extensions.Logging.ILogger<NotificationApi> Logger { get; }

    /// <summary>
    /// A <see cref="HttpClient" /> instance.
    /// </summary>
    public System.Net.Http.HttpClient HttpClient { get; }

    /// <summary>
    /// A token provider for api key authorization.
    /// </summary>
    public Mivaza.Net.Client.TokenProvider<Mivaza.Net.Client.ApiKeyToken> ApiKeyProvider { get; }
    /// <summary>
    /// A token provider for http basic authorization.
    /// </summary>
    public Mivaza.Net.Client.TokenProvider<Mivaza.Net.Client.BasicToken> BasicTokenProvider { get; }
    /// <summary>
    /// The events associated to this api.
    /// </summary>
    public NotificationApiEvents Events { get; }

    /// <summary>
    /// Serializer options read once from the provider in the constructor and handed unchanged to
    /// every response object this instance creates, so all seven operations deserialize with the
    /// same settings.
    /// </summary>
    private System.Text.Json.JsonSerializerOptions _jsonSerializerOptions;

    /// <summary>
    /// Initializes a new instance of <see cref="NotificationApi" />
    /// </summary>
    public NotificationApi(Microsoft.Extensions.Logging.ILogger<NotificationApi> logger, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory, System.Net.Http.HttpClient httpClient, Mivaza.Net.Client.JsonSerializerOptionsProvider jsonSerializerOptionsProvider, NotificationApiEvents notificationApiEvents, Mivaza.Net.Client.TokenProvider<Mivaza.Net.Client.ApiKeyToken> apiKeyProvider, Mivaza.Net.Client.TokenProvider<Mivaza.Net.Client.BasicToken> basicTokenProvider)
    {
        // Options is read only here. A provider that hands out a different options object later
        // does not affect this instance, which keeps the object it got at construction.
        _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
        LoggerFactory = loggerFactory;
        // The logger is built from the factory with NotificationApi as its category. The After and
        // OnError hooks write through it, while each response type gets its own logger from the
        // same factory.
        Logger = loggerFactory.CreateLogger<NotificationApi>();
        // Every request reads Host, Port, Scheme and AbsolutePath from this client's BaseAddress,
        // so BaseAddress must be set before any call. If it is null, the first property access
        // throws a NullReferenceException inside the try block, so the error hook and error event
        // run before the exception reaches the caller.
        HttpClient = httpClient;
        Events = notificationApiEvents;
        // Both providers are asked again on every request; nothing here caches a token. One call
        // awaits six ApiKeyProvider lookups and one BasicTokenProvider lookup, one after another.
        ApiKeyProvider = apiKeyProvider;
        BasicTokenProvider = basicTokenProvider;
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyGetList(Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType)
    {
        // Option separates "not given" from "given as null": an unset option passes, while a set
        // option whose value is null throws ArgumentNullException with the parameter name. The
        // value-type options (all, since, before, page, limit) cannot hold null, so they are not
        // checked. The caller runs this inside its try block, so a failure here still goes through
        // the error hook and event, and the OrDefault variant turns it into null.
        if (statusTypes.IsSet && statusTypes.Value == null)
            throw new System.ArgumentNullException(nameof(statusTypes));

        // An empty list passes this check. Because IsSet is true, it is still written to the query
        // under its key later on.
        if (subjectType.IsSet && subjectType.Value == null)
            throw new System.ArgumentNullException(nameof(subjectType));
    }

    /// <summary>
    /// Runs once the response object exists and before the success event fires. Only the response
    /// is used for the log line; the request arguments are accepted so every hook has the same
    /// shape as its operation.
    /// </summary>
    private void AfterNotifyGetListDefaultImplementation(NotifyGetListApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<bool> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType, Mivaza.Net.Client.Option<System.DateTime> since, Mivaza.Net.Client.Option<System.DateTime> before, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
    {
        // Elapsed time is DownloadedAt minus RequestedAt, in seconds. If the response was
        // downloaded 1.5 s after the request time taken just before sending, the first column
        // shows 1.5, left-aligned in a nine-character column, followed by the status code and the
        // path.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    /// <summary>
    /// Called from the catch block with the path template and the builder's current path. Only the
    /// exception and a fixed message reach the log; the path values and request arguments do not.
    /// </summary>
    private void OnErrorNotifyGetListDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<bool> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType, Mivaza.Net.Client.Option<System.DateTime> since, Mivaza.Net.Client.Option<System.DateTime> before, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// List users&#39;s notification threads
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="all">If true, show notifications marked as read. Default value is false (optional)</param>
    /// <param name="statusTypes">Show notifications with the provided status types. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="subjectType">filter notifications by subject type (optional)</param>
    /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="before">Only show notifications updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetListApiResponse?> NotifyGetListOrDefaultAsync(Mivaza.Net.Client.Option<bool> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from NotifyGetListAsync is swallowed here. That includes
        // ArgumentNullException from validation, OperationCanceledException from the token and
        // HttpRequestException from the transport. The inner method has already logged the error
        // and raised the error event before this catch runs.
        try
        {
            return await this.NotifyGetListAsync(all, statusTypes, subjectType, since, before, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            // Null means no response object was produced. An HTTP error status such as 404 does
            // not throw, so it comes back as a normal response with that status, not as null.
            return null;
        }
    }

    /// <summary>
    /// List users&#39;s notification threads
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="all">If true, show notifications marked as read. Default value is false (optional)</param>
    /// <param name="statusTypes">Show notifications with the provided status types. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="subjectType">filter notifications by subject type (optional)</param>
    /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="before">Only show notifications updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetListApiResponse> NotifyGetListAsync(Mivaza.Net.Client.Option<bool> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // The builder is declared outside the try so the catch block can pass its Path to the
        // error hook. If the failure comes before Path is assigned, for example in validation or
        // on a null BaseAddress, the hook receives the builder's default path.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            // Validation comes first, before any token lookup or network activity, so a bad
            // argument costs no provider calls.
            ValidateNotifyGetList(statusTypes, subjectType);

            // The request message is disposed when this block ends, after the response has been
            // read and wrapped. The returned response object keeps the body as a string.
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                // Host, port and scheme are copied one by one. Only AbsolutePath is taken from
                // BaseAddress for the path, so any query or fragment on BaseAddress is not carried
                // into the request.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/notifications" : HttpClient.BaseAddress.AbsolutePath + "/notifications";

                // ParseQueryString on an empty string gives an empty collection whose ToString
                // URL-encodes each key and value and joins the pairs with '&' in insertion order.
                // That ToString is why this collection is used instead of a plain
                // NameValueCollection.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Only options that are set become query keys; an unset option leaves its key out,
                // so the server's own default applies. Every value goes through ParameterToString
                // with the "o" format string, whatever its type.
                if (all.IsSet)
                {
                    parseQueryStringLocalVar["all"] = Mivaza.Net.Client.ClientUtils.ParameterToString(all.Value, "o");
                }

                if (statusTypes.IsSet)
                {
                    // The whole list is handed to ParameterToString and stored under the single
                    // key "status-types". How the items are joined is decided there, not here.
                    parseQueryStringLocalVar["status-types"] = Mivaza.Net.Client.ClientUtils.ParameterToString(statusTypes.Value, "o");
                }

                if (subjectType.IsSet)
                {
                    // The key is the singular "subject-type" even though the value is a list. The
                    // key names are sent exactly as written, so renaming one changes what the
                    // server receives.
                    parseQueryStringLocalVar["subject-type"] = Mivaza.Net.Client.ClientUtils.ParameterToString(subjectType.Value, "o");
                }

                if (since.IsSet)
                {
                    // The since and before DateTime values pass through the same ParameterToString
                    // call with "o" as every other parameter. No time-zone conversion is done in
                    // this method.
                    parseQueryStringLocalVar["since"] = Mivaza.Net.Client.ClientUtils.ParameterToString(since.Value, "o");
                }

                if (before.IsSet)
                {
                    parseQueryStringLocalVar["before"] = Mivaza.Net.Client.ClientUtils.ParameterToString(before.Value, "o");
                }

                if (page.IsSet)
                {
                    // If ParameterToString renders page 2 and limit 50 as "2" and "50", the query
                    // built on the next assignments reads page=2&limit=50, following the order of
                    // these if blocks.
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");
                }

                if (limit.IsSet)
                {
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");
                }

                // Query is assigned before any token is applied, so the builder already holds the
                // parameters when UseInQuery receives it, and the query tokens work on this same
                // collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Every token applied to this request is added to this list so that a 429 reply
                // can reach all of them at once.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // Tokens are fetched in a fixed order: three applied as headers, three applied to
                // the query, then the basic token. Each lookup is awaited with the caller's
                // cancellation token, so a cancellation here throws into the catch block.
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                // The token named "Authorization" is applied with UseInHeader like the one before
                // it. What ends up in the header is decided inside ApiKeyToken.
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                // UseInQuery gets the request, the builder and the shared collection. Right after,
                // Query is rebuilt from the collection, so whatever the token put there is part of
                // the builder before the next token runs.
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                // Rebuilding Query after each query token makes the collection the only source of
                // the final query string. The parameters added earlier stay in it, because every
                // key lives in the one collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // This lookup uses "sudo" in lower case and applies the token to the query. The
                // header token fetched earlier used "Sudo", so the provider is asked for two
                // separate names.
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                // The token fetched as "token" is the last query-applied token. The Query
                // assignment after it is the final one before the URI is fixed.
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // UriBuilder.Uri builds a new Uri from the builder's current state. Changes made
                // to the builder or the collection after this line never reach the request, so any
                // new query parameter or query token has to be added above it.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is applied after RequestUri is set. It goes through UseInHeader
                // only, so the URI is unaffected. It is still added to the list, so it is flagged
                // on 429 like the others.
                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                // SelectHeaderAccept picks from the offered media types and may return null. In
                // that case no Accept header is added and the request goes out without one.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // GET with no content; everything the server gets from this call is in the URI and
                // the headers.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // The UTC timestamp is taken right before SendAsync, after all token lookups, so
                // the elapsed time in the log does not include time spent waiting on the
                // providers.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // SendAsync does not throw for error statuses; a 404 or 500 comes back as a
                // response like a 200. Transport failures and cancellation throw into the catch
                // block.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read fully into a string while the response is still open. The
                    // response message is disposed when this block ends, but the string lives on
                    // as the raw content.
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response gets the path template "/notifications", not the expanded URI,
                    // together with the time taken before sending and the shared serializer
                    // options. Its logger comes from the factory with the response type as
                    // category.
                    NotifyGetListApiResponse apiResponseLocalVar = new NotifyGetListApiResponse(LoggerFactory.CreateLogger<NotifyGetListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/notifications", requestedAtLocalVar, _jsonSerializerOptions);

                    // The log hook runs before the event, so the log line is written even if an
                    // event handler then throws.
                    AfterNotifyGetListDefaultImplementation(apiResponseLocalVar, all, statusTypes, subjectType, since, before, page, limit);

                    // An exception thrown by a success handler is caught by the catch block below.
                    // The error hook and error event then run for a request that did get a
                    // response, and the exception is rethrown instead of the response being
                    // returned.
                    Events.ExecuteOnNotifyGetList(apiResponseLocalVar);

                    // Only status 429 triggers this. Other error statuses are returned without
                    // touching the tokens. The 429 response itself is still returned normally, not
                    // thrown.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        // BeginRateLimit is called on every token used for this request, the
                        // header, query and basic tokens alike.
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    // The returned object is the same instance the log hook and the event handlers
                    // saw.
                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // The error hook gets the path template and the builder's path at the moment of
            // failure. That path may still be the default, may be the full path, or may be
            // anything in between, depending on where the exception occurred.
            OnErrorNotifyGetListDefaultImplementation(e, "/notifications", uriBuilderLocalVar.Path, all, statusTypes, subjectType, since, before, page, limit);
            // Error event handlers run after the log entry and before the rethrow. An exception
            // they throw replaces the original one.
            Events.ExecuteOnErrorNotifyGetList(e);
            // A bare throw keeps the original stack trace, so the caller sees where the failure
            // really happened.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyGetRepoList(string owner, string repo, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType)
    {
        // owner and repo are plain strings, so only null is rejected. An empty string passes and
        // produces an empty path segment: owner "" with repo "r" gives "/repos//r/notifications".
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));

        // The optional lists are checked the same way as in the user-wide listing: set to null
        // throws, unset passes.
        if (statusTypes.IsSet && statusTypes.Value == null)
            throw new System.ArgumentNullException(nameof(statusTypes));

        if (subjectType.IsSet && subjectType.Value == null)
            throw new System.ArgumentNullException(nameof(subjectType));
    }

    /// <summary>
    /// The logged path is the template "/repos/{owner}/{repo}/notifications", so this log line does
    /// not show which repository the request was for, even though owner and repo are passed in.
    /// </summary>
    private void AfterNotifyGetRepoListDefaultImplementation(NotifyGetRepoListApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<bool> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType, Mivaza.Net.Client.Option<System.DateTime> since, Mivaza.Net.Client.Option<System.DateTime> before, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    /// <summary>
    /// Receives the same owner and repo as the operation, but the message it logs is the fixed text
    /// plus the exception.
    /// </summary>
    private void OnErrorNotifyGetRepoListDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<bool> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType, Mivaza.Net.Client.Option<System.DateTime> since, Mivaza.Net.Client.Option<System.DateTime> before, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// List users&#39;s notification threads on a specific repo
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="all">If true, show notifications marked as read. Default value is false (optional)</param>
    /// <param name="statusTypes">Show notifications with the provided status types. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="subjectType">filter notifications by subject type (optional)</param>
    /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="before">Only show notifications updated between the given time and now. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetRepoListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetRepoListApiResponse?> NotifyGetRepoListOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<bool> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Wraps the repository-scoped listing. Null and empty owner or repo values do not
            // throw out of this method: null becomes an ArgumentNullException, which is caught
            // here, and empty values go to the server.
            return await this.NotifyGetRepoListAsync(owner, repo, all, statusTypes, subjectType, since, before, page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            // A validation failure, a transport error and a cancellation all end as this same
            // null.
            return null;
        }
    }

    /// <summary>
    /// List users&#39;s notification threads on a specific repo
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="all">If true, show notifications marked as read. Default value is false (optional)</param>
    /// <param name="statusTypes">Show notifications with the provided status types. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="subjectType">filter notifications by subject type (optional)</param>
    /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="before">Only show notifications updated between the given time and now. This is a timestamp in RFC 3339 format (optional)</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetRepoListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetRepoListApiResponse> NotifyGetRepoListAsync(string owner, string repo, Mivaza.Net.Client.Option<bool> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> subjectType = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same role as in the other operations: declared before the try so the error path can read
        // whatever Path the builder reached.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            ValidateNotifyGetRepoList(owner, repo, statusTypes, subjectType);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The template still holds the {owner} and {repo} placeholders at this point. The
                // base path is prefixed the same way as for the user-wide listing.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/notifications" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/notifications";
                // The search is for "%7Bowner%7D", the percent-encoded form the builder holds
                // after the Path assignment, not for "{owner}". EscapeDataString encodes the value
                // first, so owner "my org" becomes "my%20org" in the path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // Because EscapeDataString turns '%' into '%25', an owner that contains the text
                // %7Brepo%7D is stored as %257Brepo%257D and is not matched by this second
                // replacement. Only the template's own placeholder is.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                // This starts a fresh collection for this request. No query state is shared
                // between calls or between operations.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                if (all.IsSet)
                {
                    parseQueryStringLocalVar["all"] = Mivaza.Net.Client.ClientUtils.ParameterToString(all.Value, "o");
                }

                if (statusTypes.IsSet)
                {
                    // Same single-key handling of the list as in the user-wide listing; the two
                    // operations send identical query keys.
                    parseQueryStringLocalVar["status-types"] = Mivaza.Net.Client.ClientUtils.ParameterToString(statusTypes.Value, "o");
                }

                if (subjectType.IsSet)
                {
                    parseQueryStringLocalVar["subject-type"] = Mivaza.Net.Client.ClientUtils.ParameterToString(subjectType.Value, "o");
                }

                if (since.IsSet)
                {
                    parseQueryStringLocalVar["since"] = Mivaza.Net.Client.ClientUtils.ParameterToString(since.Value, "o");
                }

                if (before.IsSet)
                {
                    parseQueryStringLocalVar["before"] = Mivaza.Net.Client.ClientUtils.ParameterToString(before.Value, "o");
                }

                if (page.IsSet)
                {
                    parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");
                }

                if (limit.IsSet)
                {
                    parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");
                }

                // The query parameters are fixed before any token runs, as in every operation
                // here, so query tokens see them in the collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Collects this request's tokens for the 429 handling at the end of the method.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                // The collection is turned back into the query string after the access_token
                // token, keeping the builder and the collection in step.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The repository path, the parameters and the query tokens are all in place before
                // this snapshot. Nothing after this line changes the URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Same basic-token step as the other operations, applied as a header after the URI
                // is fixed.
                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                // Timestamp taken after the last await on the providers and right before sending.
                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response keeps the unexpanded template, so Path on the returned object
                    // looks the same for every repository.
                    NotifyGetRepoListApiResponse apiResponseLocalVar = new NotifyGetRepoListApiResponse(LoggerFactory.CreateLogger<NotifyGetRepoListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/notifications", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyGetRepoListDefaultImplementation(apiResponseLocalVar, owner, repo, all, statusTypes, subjectType, since, before, page, limit);

                    // Success handlers see the response before any rate-limit flagging, so in a
                    // 429 reply the tokens have not been flagged yet when they run.
                    Events.ExecuteOnNotifyGetRepoList(apiResponseLocalVar);

                    // A 429 from this repository endpoint flags the same tokens that the user-wide
                    // endpoints use, because all operations share the two providers.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // The builder path passed here may already have the owner and repo filled in,
            // depending on how far the request got before the failure.
            OnErrorNotifyGetRepoListDefaultImplementation(e, "/repos/{owner}/{repo}/notifications", uriBuilderLocalVar.Path, owner, repo, all, statusTypes, subjectType, since, before, page, limit);
            Events.ExecuteOnErrorNotifyGetRepoList(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyGetThread(string id)
    {
        // Only null is rejected. Because id is a string, the ToString call in the path step just
        // returns it.
        if (id == null)
            throw new System.ArgumentNullException(nameof(id));
    }

    private void AfterNotifyGetThreadDefaultImplementation(NotifyGetThreadApiResponse apiResponseLocalVar, string id)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    private void OnErrorNotifyGetThreadDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string id)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// Returns a specific thread by ID
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="id">id of notification thread</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetThreadApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetThreadApiResponse?> NotifyGetThreadOrDefaultAsync(string id, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Any exception becomes null; a thread that the server reports as missing comes back
            // as a response with status 404, not as null.
            return await this.NotifyGetThreadAsync(id, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns a specific thread by ID
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="id">id of notification thread</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyGetThreadApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyGetThreadApiResponse> NotifyGetThreadAsync(string id, System.Threading.CancellationToken cancellationToken = default)
    {
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            ValidateNotifyGetThread(id);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The {id} placeholder is filled in on the next line; the prefix rule for the base
                // path is the same as elsewhere.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/notifications/threads/{id}" : HttpClient.BaseAddress.AbsolutePath + "/notifications/threads/{id}";
                // For id "42" the path becomes "/notifications/threads/42". An id containing '/'
                // is escaped to %2F, so it stays a single path segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                // This operation has no query parameters, so the collection starts empty and only
                // the query tokens can add keys to it.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // The token list is built right after the empty collection, since no query
                // parameter step comes in between.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                // This is the first time Query is assigned in this operation. Until here the
                // builder's query is empty.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // GET; the thread id travels only in the path.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // Status codes such as 403 and 404 arrive here as normal responses; the response
                // type has checks for both.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Wrapped as a single-thread response, whose data accessor reads one object
                    // rather than a list.
                    NotifyGetThreadApiResponse apiResponseLocalVar = new NotifyGetThreadApiResponse(LoggerFactory.CreateLogger<NotifyGetThreadApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/notifications/threads/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyGetThreadDefaultImplementation(apiResponseLocalVar, id);

                    Events.ExecuteOnNotifyGetThread(apiResponseLocalVar);

                    // The 429 check is the same as in the listing operations; a 403 or 404 leaves
                    // the tokens untouched.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // Forwards the id so the error hook has the same arguments as the operation.
            OnErrorNotifyGetThreadDefaultImplementation(e, "/notifications/threads/{id}", uriBuilderLocalVar.Path, id);
            Events.ExecuteOnErrorNotifyGetThread(e);
            throw;
        }
    }

    /// <summary>
    /// This hook takes only the response, since the operation has no arguments to forward.
    /// </summary>
    private void AfterNotifyNewAvailableDefaultImplementation(NotifyNewAvailableApiResponse apiResponseLocalVar)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    /// <summary>
    /// The path template and the builder path are passed in even though the operation has no
    /// parameters.
    /// </summary>
    private void OnErrorNotifyNewAvailableDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// Check if unread notifications exist
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyNewAvailableApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyNewAvailableApiResponse?> NotifyNewAvailableOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Calls the no-argument check and swallows any failure. A null result cannot be told
            // apart from a failed lookup by looking at the return value.
            return await this.NotifyNewAvailableAsync(cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Check if unread notifications exist
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyNewAvailableApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyNewAvailableApiResponse> NotifyNewAvailableAsync(System.Threading.CancellationToken cancellationToken = default)
    {
        // No validation step: the method has no arguments that could be null.
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Fixed path with no placeholders; "/notifications/new" is added after the base
                // path.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/notifications/new" : HttpClient.BaseAddress.AbsolutePath + "/notifications/new";

                // Empty collection: as for a single thread, only the query tokens can put keys in
                // it.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                // Two media types are offered here, unlike the other operations.
                // SelectHeaderAccept picks from them, and at most one Accept value is added by the
                // next lines.
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json", "text/html" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                // Sent like the other GET requests, with no body and with the caller's
                // cancellation token.
                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response type's data accessor reads a count object, not a list of
                    // threads.
                    NotifyNewAvailableApiResponse apiResponseLocalVar = new NotifyNewAvailableApiResponse(LoggerFactory.CreateLogger<NotifyNewAvailableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/notifications/new", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyNewAvailableDefaultImplementation(apiResponseLocalVar);

                    Events.ExecuteOnNotifyNewAvailable(apiResponseLocalVar);

                    // Even this lightweight check takes part in rate limiting: a 429 here flags
                    // the same shared tokens.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // The error path passes only the template and the builder path, matching the hook's
            // smaller signature.
            OnErrorNotifyNewAvailableDefaultImplementation(e, "/notifications/new", uriBuilderLocalVar.Path);
            Events.ExecuteOnErrorNotifyNewAvailable(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyReadList(Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus)
    {
        // Here all is an Option<string> rather than the bool used by the listing operations, so a
        // value that is set but null is possible and is rejected.
        if (all.IsSet && all.Value == null)
            throw new System.ArgumentNullException(nameof(all));

        if (statusTypes.IsSet && statusTypes.Value == null)
            throw new System.ArgumentNullException(nameof(statusTypes));

        // toStatus is checked the same way. lastReadAt is a DateTime, so it needs no check and is
        // not passed to this method.
        if (toStatus.IsSet && toStatus.Value == null)
            throw new System.ArgumentNullException(nameof(toStatus));
    }

    /// <summary>
    /// The log line is identical to the other operations; the four request arguments are only
    /// passed through.
    /// </summary>
    private void AfterNotifyReadListDefaultImplementation(NotifyReadListApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<System.DateTime> lastReadAt, Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    private void OnErrorNotifyReadListDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<System.DateTime> lastReadAt, Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// Mark notification threads as read, pinned or unread
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="lastReadAt">Describes the last point that notifications were checked. Anything updated since this time will not be updated. (optional)</param>
    /// <param name="all">If true, mark all notifications on this user as read (deprecated: /notifications/read in Mivaza 1.13 and later) (optional)</param>
    /// <param name="statusTypes">Notifications with the provided status types will be marked as read or unread. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="toStatus">Status to mark notifications as, Defaults to read. Options are: unread and read. (optional, default to read)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadListApiResponse?> NotifyReadListOrDefaultAsync(Mivaza.Net.Client.Option<System.DateTime> lastReadAt = default, Mivaza.Net.Client.Option<string> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Wraps a PUT. If the exception came from an event handler after the response arrived,
            // the server has already handled the request, yet the caller still gets null.
            return await this.NotifyReadListAsync(lastReadAt, all, statusTypes, toStatus, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Mark notification threads as read, pinned or unread
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="lastReadAt">Describes the last point that notifications were checked. Anything updated since this time will not be updated. (optional)</param>
    /// <param name="all">If true, mark all notifications on this user as read (deprecated: /notifications/read in Mivaza 1.13 and later) (optional)</param>
    /// <param name="statusTypes">Notifications with the provided status types will be marked as read or unread. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="toStatus">Status to mark notifications as, Defaults to read. Options are: unread and read. (optional, default to read)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadListApiResponse> NotifyReadListAsync(Mivaza.Net.Client.Option<System.DateTime> lastReadAt = default, Mivaza.Net.Client.Option<string> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default)
    {
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            // Validation sees only the reference-type options; lastReadAt is left out because it
            // cannot be null.
            ValidateNotifyReadList(all, statusTypes, toStatus);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same path as the listing operation. What differs is the PUT method set further
                // down and the query keys.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/notifications" : HttpClient.BaseAddress.AbsolutePath + "/notifications";

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                if (lastReadAt.IsSet)
                {
                    // The only key in this file that uses an underscore ("last_read_at"); the
                    // others use hyphens. Keys go out exactly as written.
                    parseQueryStringLocalVar["last_read_at"] = Mivaza.Net.Client.ClientUtils.ParameterToString(lastReadAt.Value, "o");
                }

                if (all.IsSet)
                {
                    // The string value is passed to ParameterToString as is. Nothing here checks
                    // that it looks like "true" or "false".
                    parseQueryStringLocalVar["all"] = Mivaza.Net.Client.ClientUtils.ParameterToString(all.Value, "o");
                }

                if (statusTypes.IsSet)
                {
                    parseQueryStringLocalVar["status-types"] = Mivaza.Net.Client.ClientUtils.ParameterToString(statusTypes.Value, "o");
                }

                if (toStatus.IsSet)
                {
                    // "to-status" is added only when set. When it is unset, the key is missing and
                    // the server's own default applies.
                    parseQueryStringLocalVar["to-status"] = Mivaza.Net.Client.ClientUtils.ParameterToString(toStatus.Value, "o");
                }

                // Keys appear in the query in the order of the if blocks above, with last_read_at
                // first.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // PUT with no Content assigned: everything the server gets about which threads to
                // mark is in the query string.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read even for a PUT, since the response type deserializes it
                    // when the status is 205.
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Uses the same path template as the listing operation, so log lines for the
                    // two differ only in status code.
                    NotifyReadListApiResponse apiResponseLocalVar = new NotifyReadListApiResponse(LoggerFactory.CreateLogger<NotifyReadListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/notifications", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyReadListDefaultImplementation(apiResponseLocalVar, lastReadAt, all, statusTypes, toStatus);

                    // The success event fires for any received status, including statuses other
                    // than 205.
                    Events.ExecuteOnNotifyReadList(apiResponseLocalVar);

                    // Flags the tokens on 429 before returning. Because this is a PUT, the caller
                    // may want to retry, and the flagged tokens carry that state into the next
                    // call.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // The error hook receives lastReadAt first, matching this operation's parameter order.
            OnErrorNotifyReadListDefaultImplementation(e, "/notifications", uriBuilderLocalVar.Path, lastReadAt, all, statusTypes, toStatus);
            Events.ExecuteOnErrorNotifyReadList(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyReadRepoList(string owner, string repo, Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus)
    {
        // owner and repo are required strings, as in the repository listing; empty values still
        // pass.
        if (owner == null)
            throw new System.ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new System.ArgumentNullException(nameof(repo));

        // all is a string option here too, so it is checked for null like the other reference-type
        // options.
        if (all.IsSet && all.Value == null)
            throw new System.ArgumentNullException(nameof(all));

        if (statusTypes.IsSet && statusTypes.Value == null)
            throw new System.ArgumentNullException(nameof(statusTypes));

        if (toStatus.IsSet && toStatus.Value == null)
            throw new System.ArgumentNullException(nameof(toStatus));
    }

    /// <summary>
    /// The parameter order puts lastReadAt last, unlike the user-wide mark operation, which takes
    /// it first.
    /// </summary>
    private void AfterNotifyReadRepoListDefaultImplementation(NotifyReadRepoListApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus, Mivaza.Net.Client.Option<System.DateTime> lastReadAt)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    private void OnErrorNotifyReadRepoListDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<string> all, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes, Mivaza.Net.Client.Option<string> toStatus, Mivaza.Net.Client.Option<System.DateTime> lastReadAt)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// Mark notification threads as read, pinned or unread on a specific repo
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="all">If true, mark all notifications on this repo as read (optional)</param>
    /// <param name="statusTypes">Notifications with the provided status types will be marked as read or unread. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="toStatus">Status to mark notifications as, Defaults to read. Options are: unread and read. (optional, default to read)</param>
    /// <param name="lastReadAt">Describes the last point that notifications were checked. Anything updated since this time will not be updated. (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadRepoListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadRepoListApiResponse?> NotifyReadRepoListOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<string> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<string> toStatus = default, Mivaza.Net.Client.Option<System.DateTime> lastReadAt = default, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Same conversion of any exception to null. A null result does not say whether the
            // server applied the change.
            return await this.NotifyReadRepoListAsync(owner, repo, all, statusTypes, toStatus, lastReadAt, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Mark notification threads as read, pinned or unread on a specific repo
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="all">If true, mark all notifications on this repo as read (optional)</param>
    /// <param name="statusTypes">Notifications with the provided status types will be marked as read or unread. Options are: unread, read and/or pinned. Defaults to unread &amp; pinned. (optional)</param>
    /// <param name="toStatus">Status to mark notifications as, Defaults to read. Options are: unread and read. (optional, default to read)</param>
    /// <param name="lastReadAt">Describes the last point that notifications were checked. Anything updated since this time will not be updated. (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadRepoListApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadRepoListApiResponse> NotifyReadRepoListAsync(string owner, string repo, Mivaza.Net.Client.Option<string> all = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> statusTypes = default, Mivaza.Net.Client.Option<string> toStatus = default, Mivaza.Net.Client.Option<System.DateTime> lastReadAt = default, System.Threading.CancellationToken cancellationToken = default)
    {
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            // Validation leaves lastReadAt out, as it is a DateTime.
            ValidateNotifyReadRepoList(owner, repo, all, statusTypes, toStatus);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Path template with the owner and repo placeholders, which the next two lines
                // fill in.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/notifications" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/notifications";
                // Same encoded-placeholder replacement as in the repository listing: "%7Bowner%7D"
                // is searched for, and the value goes through EscapeDataString first.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // The repo replacement runs after the owner replacement, on a path that already
                // holds the escaped owner.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                if (all.IsSet)
                {
                    parseQueryStringLocalVar["all"] = Mivaza.Net.Client.ClientUtils.ParameterToString(all.Value, "o");
                }

                if (statusTypes.IsSet)
                {
                    parseQueryStringLocalVar["status-types"] = Mivaza.Net.Client.ClientUtils.ParameterToString(statusTypes.Value, "o");
                }

                if (toStatus.IsSet)
                {
                    parseQueryStringLocalVar["to-status"] = Mivaza.Net.Client.ClientUtils.ParameterToString(toStatus.Value, "o");
                }

                // lastReadAt is added last here, so last_read_at ends the query string, while the
                // user-wide mark operation puts it first. The collection keeps insertion order.
                if (lastReadAt.IsSet)
                {
                    parseQueryStringLocalVar["last_read_at"] = Mivaza.Net.Client.ClientUtils.ParameterToString(lastReadAt.Value, "o");
                }

                // All four optional keys are in place before the tokens run.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // PUT with no body, as in the user-wide mark operation; the repository is
                // identified only by the path.
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response keeps the template path, not the repository actually requested.
                    NotifyReadRepoListApiResponse apiResponseLocalVar = new NotifyReadRepoListApiResponse(LoggerFactory.CreateLogger<NotifyReadRepoListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/repos/{owner}/{repo}/notifications", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyReadRepoListDefaultImplementation(apiResponseLocalVar, owner, repo, all, statusTypes, toStatus, lastReadAt);

                    Events.ExecuteOnNotifyReadRepoList(apiResponseLocalVar);

                    // Same 429 handling: every token in this request's list is flagged.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // The owner and repo reach the error hook even when the failure came before they were
            // placed in the path.
            OnErrorNotifyReadRepoListDefaultImplementation(e, "/repos/{owner}/{repo}/notifications", uriBuilderLocalVar.Path, owner, repo, all, statusTypes, toStatus, lastReadAt);
            Events.ExecuteOnErrorNotifyReadRepoList(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateNotifyReadThread(string id, Mivaza.Net.Client.Option<string> toStatus)
    {
        // id must not be null; toStatus may be unset but not set to null.
        if (id == null)
            throw new System.ArgumentNullException(nameof(id));

        if (toStatus.IsSet && toStatus.Value == null)
            throw new System.ArgumentNullException(nameof(toStatus));
    }

    /// <summary>
    /// Logs the usual line. id and toStatus are only forwarded.
    /// </summary>
    private void AfterNotifyReadThreadDefaultImplementation(NotifyReadThreadApiResponse apiResponseLocalVar, string id, Mivaza.Net.Client.Option<string> toStatus)
    {
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }
    private void OnErrorNotifyReadThreadDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string id, Mivaza.Net.Client.Option<string> toStatus)
    {
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }


    /// <summary>
    /// Mark notification thread as read, pinned or unread
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="id">id of notification thread</param>
    /// <param name="toStatus">Status to mark notifications as (optional, default to read)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadThreadApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadThreadApiResponse?> NotifyReadThreadOrDefaultAsync(string id, Mivaza.Net.Client.Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Same null-on-any-exception wrapper, here around a PATCH that marks one thread.
            return await this.NotifyReadThreadAsync(id, toStatus, cancellationToken).ConfigureAwait(false);
        }
        catch(System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Mark notification thread as read, pinned or unread
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call.</exception>
    /// <param name="id">id of notification thread</param>
    /// <param name="toStatus">Status to mark notifications as (optional, default to read)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of INotifyReadThreadApiResponse</returns>
    public async System.Threading.Tasks.Task<INotifyReadThreadApiResponse> NotifyReadThreadAsync(string id, Mivaza.Net.Client.Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default)
    {
        System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
        try
        {
            // Both checks run before any provider call or network activity.
            ValidateNotifyReadThread(id, toStatus);

            using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same single-thread path as the GET lookup; only the method and the optional
                // query differ.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/notifications/threads/{id}" : HttpClient.BaseAddress.AbsolutePath + "/notifications/threads/{id}";
                // EscapeDataString keeps an id with reserved characters inside one path segment;
                // for example, "a b" becomes "a%20b".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // The only possible parameter key. When toStatus is unset, the query holds only
                // what the query tokens add.
                if (toStatus.IsSet)
                {
                    parseQueryStringLocalVar["to-status"] = Mivaza.Net.Client.ClientUtils.ParameterToString(toStatus.Value, "o");
                }

                // Assigned even when the collection is empty, in which case the builder's query
                // stays empty.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarXMivazaOtp = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarXMivazaOtp.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarXMivazaOtp);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAuthorization);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo);
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarAccessToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarSudo2 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarSudo2);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                Mivaza.Net.Client.ApiKeyToken tokenBaseLocalVarToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                tokenBaseLocalVars.Add(tokenBaseLocalVarToken);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBaseLocalVarBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVarBasic.UseInHeader(httpRequestMessageLocalVar, "");
                tokenBaseLocalVars.Add(tokenBaseLocalVarBasic);
                string? acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // PATCH with no content assigned; the new status travels in the query as
                // "to-status".
                httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PATCH");

                System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response type deserializes a single thread when the status is 205.
                    NotifyReadThreadApiResponse apiResponseLocalVar = new NotifyReadThreadApiResponse(LoggerFactory.CreateLogger<NotifyReadThreadApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/notifications/threads/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterNotifyReadThreadDefaultImplementation(apiResponseLocalVar, id, toStatus);

                    Events.ExecuteOnNotifyReadThread(apiResponseLocalVar);

                    // Same 429 handling as every other operation; the other statuses are left to
                    // the caller.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();
                    }

                    return apiResponseLocalVar;
                }
            }
        }
        catch(System.Exception e)
        {
            // Passes id and toStatus through so the error hook matches the operation's arguments.
            OnErrorNotifyReadThreadDefaultImplementation(e, "/notifications/threads/{id}", uriBuilderLocalVar.Path, id, toStatus);
            Events.ExecuteOnErrorNotifyReadThread(e);
            throw;
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyGetListAsync"/> operation.
    /// </summary>
    public class NotifyGetListApiResponse : Mivaza.Net.Client.ApiResponse, INotifyGetListApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyGetListApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyGetListApiResponse"/>
        /// </summary>
        public NotifyGetListApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyGetListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // This logger is used only to record deserialization failures caught in TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 200 OK, otherwise null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? Ok()
        {
            // For any status other than 200, null comes back without the body being parsed, so a
            // 404 error body is never deserialized here.
            if (!IsOk)
                return null;

            // _jsonSerializerOptions cannot mean the outer class's instance field, since a nested
            // class has no outer instance here, so it resolves to a member inherited from
            // ApiResponse. Invalid JSON throws; a body of the JSON literal null yields null.
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 200 OK.
        /// </summary>
        public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? result)
        {
            // The out value starts as null, so it stays null whenever Ok throws or the status is
            // not 200.
            result = default;

            try
            {
                // Can throw only when the status is 200 and the body does not parse as a list of
                // threads.
                result = Ok();
            }
            catch (System.Exception e)
            {
                // Logs with the constant OK, the only status under which Ok parses anything. The
                // exception is not rethrown.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // False in three cases: the status is not 200, the body does not parse, or the body is
            // the JSON null. Only the parse failure is logged.
            return result != null;
        }
        /// <summary>
        /// Writes through the response's own logger, whose category is the response type rather
        /// than NotificationApi.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyGetRepoListAsync"/> operation.
    /// </summary>
    public class NotifyGetRepoListApiResponse : Mivaza.Net.Client.ApiResponse, INotifyGetRepoListApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyGetRepoListApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyGetRepoListApiResponse"/>
        /// </summary>
        public NotifyGetRepoListApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyGetRepoListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Same setup as the user-wide listing response; the logger is kept for TryOk's error
            // path.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 200 OK, otherwise null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? Ok()
        {
            // A non-200 status gives null straight away, leaving RawContent unread.
            if (!IsOk)
                return null;

            // Same list type and same inherited serializer options as the user-wide listing.
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 200 OK.
        /// </summary>
        public bool TryOk(out System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? result)
        {
            // A null out value is the starting point for every failure case below.
            result = default;

            try
            {
                result = Ok();
            }
            catch (System.Exception e)
            {
                // A parse failure is logged and swallowed, so callers who need the exception must
                // call Ok directly.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // A successfully parsed empty list is not null, so it returns true.
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyGetThreadAsync"/> operation.
    /// </summary>
    public class NotifyGetThreadApiResponse : Mivaza.Net.Client.ApiResponse, INotifyGetThreadApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyGetThreadApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyGetThreadApiResponse"/>
        /// </summary>
        public NotifyGetThreadApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyGetThreadApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is only used when parsing a 200 body fails.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 200 OK, otherwise null.
        /// </summary>
        public Mivaza.Net.Model.NotificationThread? Ok()
        {
            // IsForbidden and IsNotFound have no matching data method, so for those statuses only
            // the status check and RawContent are available.
            if (!IsOk)
                return null;

            // Deserializes one thread object rather than a list; a list-shaped body would throw
            // here.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.NotificationThread>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 200 OK.
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.NotificationThread? result)
        {
            // Stays null if the status is not 200 or parsing fails.
            result = default;

            try
            {
                result = Ok();
            }
            catch (System.Exception e)
            {
                // The OK status is logged because only a 200 body is parsed.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // True means a thread object was produced from a 200 response.
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyNewAvailableAsync"/> operation.
    /// </summary>
    public class NotifyNewAvailableApiResponse : Mivaza.Net.Client.ApiResponse, INotifyNewAvailableApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyNewAvailableApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyNewAvailableApiResponse"/>
        /// </summary>
        public NotifyNewAvailableApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyNewAvailableApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is used only by the parse-failure path of TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 200 OK.
        /// </summary>
        public bool IsOk => 200 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 200 OK, otherwise null.
        /// </summary>
        public Mivaza.Net.Model.NotificationCount? Ok()
        {
            // Non-200 statuses skip parsing and return null.
            if (!IsOk)
                return null;

            // Parses the body as a single count object with the inherited options; invalid JSON
            // throws to the caller of Ok.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.NotificationCount>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 200 OK.
        /// </summary>
        public bool TryOk(out Mivaza.Net.Model.NotificationCount? result)
        {
            // Null until a successful parse replaces it.
            result = default;

            try
            {
                result = Ok();
            }
            catch (System.Exception e)
            {
                // The exception is logged and not rethrown; the caller only sees false.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
            }

            // True only if a count object came back from a 200 response.
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyReadListAsync"/> operation.
    /// </summary>
    public class NotifyReadListApiResponse : Mivaza.Net.Client.ApiResponse, INotifyReadListApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyReadListApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyReadListApiResponse"/>
        /// </summary>
        public NotifyReadListApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyReadListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger records parse failures for the 205 data method.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 205 Reset Content.
        /// </summary>
        public bool IsResetContent => 205 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 205 Reset Content, otherwise null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? ResetContent()
        {
            // This operation carries data under status 205, not 200. Any other status, including
            // 200, returns null without parsing.
            if (!IsResetContent)
                return null;

            // Parses the 205 body as a list of threads. An empty body is not valid JSON and throws
            // here.
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 205 Reset Content.
        /// </summary>
        public bool TryResetContent(out System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? result)
        {
            // The out value starts null, as in the 200-based responses.
            result = default;

            try
            {
                result = ResetContent();
            }
            catch (System.Exception e)
            {
                // Logs with ResetContent, the only status under which parsing happens here.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.ResetContent);
            }

            // False covers a status other than 205, a parse failure and a JSON null body; only the
            // parse failure is logged.
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyReadRepoListAsync"/> operation.
    /// </summary>
    public class NotifyReadRepoListApiResponse : Mivaza.Net.Client.ApiResponse, INotifyReadRepoListApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyReadRepoListApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyReadRepoListApiResponse"/>
        /// </summary>
        public NotifyReadRepoListApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyReadRepoListApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // Same as the user-wide mark response: this logger is for parse failures of the 205
            // body.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 205 Reset Content.
        /// </summary>
        public bool IsResetContent => 205 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 205 Reset Content, otherwise null.
        /// </summary>
        public System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? ResetContent()
        {
            // Only status 205 leads to parsing; any other status gives null.
            if (!IsResetContent)
                return null;

            // Parses the same list-of-threads shape as the user-wide mark response.
            return System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 205 Reset Content.
        /// </summary>
        public bool TryResetContent(out System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>? result)
        {
            // Null is the value every failure path leaves in place.
            result = default;

            try
            {
                result = ResetContent();
            }
            catch (System.Exception e)
            {
                // The exception is swallowed after logging, so TryResetContent never throws for a
                // malformed body.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.ResetContent);
            }

            // An empty but valid JSON array parses to an empty list and returns true.
            return result != null;
        }
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }

    /// <summary>
    /// A Response for the <see cref="NotifyReadThreadAsync"/> operation.
    /// </summary>
    public class NotifyReadThreadApiResponse : Mivaza.Net.Client.ApiResponse, INotifyReadThreadApiResponse
    {
        /// <summary>
        /// The logger.
        /// </summary>
        public Microsoft.Extensions.Logging.ILogger<NotifyReadThreadApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyReadThreadApiResponse"/>
        /// </summary>
        public NotifyReadThreadApiResponse(Microsoft.Extensions.Logging.ILogger<NotifyReadThreadApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, System.DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is used only when parsing a 205 body fails.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if the response is 205 Reset Content.
        /// </summary>
        public bool IsResetContent => 205 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 403 Forbidden.
        /// </summary>
        public bool IsForbidden => 403 == (int)StatusCode;

        /// <summary>
        /// Returns true if the response is 404 Not Found.
        /// </summary>
        public bool IsNotFound => 404 == (int)StatusCode;

        /// <summary>
        /// Returns the data if the response is 205 Reset Content, otherwise null.
        /// </summary>
        public Mivaza.Net.Model.NotificationThread? ResetContent()
        {
            // Only 205 carries data. The 403 and 404 checks above exist, but there is no data
            // method for those statuses.
            if (!IsResetContent)
                return null;

            // Parses a single thread. A list-shaped body under 205 would throw here.
            return System.Text.Json.JsonSerializer.Deserialize<Mivaza.Net.Model.NotificationThread>(RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// Tries to return the result, if the response is 205 Reset Content.
        /// </summary>
        public bool TryResetContent(out Mivaza.Net.Model.NotificationThread? result)
        {
            // Starts null, so a failed or skipped parse leaves it null.
            result = default;

            try
            {
                result = ResetContent();
            }
            catch (System.Exception e)
            {
                // Logs under the ResetContent status and swallows the exception.
                OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.ResetContent);
            }

            // True means one thread was parsed from a 205 response.
            return result != null;
        }
        /// <summary>
        /// Writes through this response's logger, created per response from the API's logger
        /// factory.
        /// </summary>
        private void OnDeserializationErrorDefaultImplementation(System.Exception exception, System.Net.HttpStatusCode httpStatusCode)
        {
            Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
        }
    }
}
#pragma warning restore CS8618
#pragma warning restore CS8625
