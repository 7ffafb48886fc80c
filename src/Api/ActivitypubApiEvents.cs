using System;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api;

/// <summary>
/// Handlers run synchronously inside the request. An exception thrown by a handler reaches the
/// request's catch block and is rethrown to the caller.
/// </summary>
public class ActivitypubApiEvents
{
    /// <summary>
    /// Triggered when <see cref="ActivitypubApi.ActivitypubPersonApiResponse" /> is created after the <see cref="IActivitypubApi.ActivitypubPersonAsync"/> request is made.
    /// </summary>
    public event System.EventHandler<ApiResponseEventArgs>? OnActivitypubPerson;
    /// <summary>
    /// With no subscribers this does nothing.
    /// </summary>
    internal void ExecuteOnActivitypubPerson(ActivitypubApi.ActivitypubPersonApiResponse apiResponse) => OnActivitypubPerson?.Invoke(this, new(apiResponse));
    /// <summary>
    /// Triggered when an exception occurs during the execution of the <see cref="IActivitypubApi.ActivitypubPersonAsync"/> method.
    /// </summary>
    public event System.EventHandler<ExceptionEventArgs>? OnErrorActivitypubPerson;
    /// <summary>
    /// Raised before the exception is rethrown, so subscribers see failures even when an OrDefault
    /// method returns null.
    /// </summary>
    internal void ExecuteOnErrorActivitypubPerson(Exception exception) => OnErrorActivitypubPerson?.Invoke(this, new(exception));
    /// <summary>
    /// Triggered when <see cref="ActivitypubApi.ActivitypubPersonInboxApiResponse" /> is created after the <see cref="IActivitypubApi.ActivitypubPersonInboxAsync"/> request is made.
    /// </summary>
    public event System.EventHandler<ApiResponseEventArgs>? OnActivitypubPersonInbox;
    internal void ExecuteOnActivitypubPersonInbox(ActivitypubApi.ActivitypubPersonInboxApiResponse apiResponse) => OnActivitypubPersonInbox?.Invoke(this, new(apiResponse));
    /// <summary>
    /// Triggered when an exception occurs during the execution of the <see cref="IActivitypubApi.ActivitypubPersonInboxAsync"/> method.
    /// </summary>
    public event System.EventHandler<ExceptionEventArgs>? OnErrorActivitypubPersonInbox;
    internal void ExecuteOnErrorActivitypubPersonInbox(Exception exception) => OnErrorActivitypubPersonInbox?.Invoke(this, new(exception));
}
