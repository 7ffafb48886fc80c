/*
 * Declares the client contract for notification threads: listing them globally or per repository,
 * fetching one thread, checking for new ones, and marking lists or single threads as read. Each
 * operation comes as an Async and an OrDefaultAsync method with identical parameters and the same
 * response interface. The filters are Option-wrapped and default to the default Option value, so
 * callers pass only the ones they need. Passing them by name is best, because parameter order
 * varies between methods.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
/// <summary>
/// Inherits IApi and adds a NotificationApiEvents getter plus seven operations.
/// </summary>
public interface INotificationApi : Mivaza.Net.Api.IApi
{
    /// <summary>
    /// Getter only, so callers cannot replace the NotificationApiEvents object through this
    /// interface.
    /// </summary>
    Mivaza.Net.Api.NotificationApiEvents Events { get; }
    /// <summary>
    /// Here all is an Option of bool, statusTypes and subjectType are Options of List of string,
    /// since and before are DateTime values, and page and limit are ints for paging.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetListApiResponse> NotifyGetListAsync(Option<bool> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<System.Collections.Generic.List<string>> subjectType = default, Option<System.DateTime> since = default, Option<System.DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetListApiResponse> NotifyGetListOrDefaultAsync(Option<bool> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<System.Collections.Generic.List<string>> subjectType = default, Option<System.DateTime> since = default, Option<System.DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Same filters as NotifyGetListAsync, preceded by the required owner and repo strings.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetRepoListApiResponse> NotifyGetRepoListAsync(string owner, string repo, Option<bool> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<System.Collections.Generic.List<string>> subjectType = default, Option<System.DateTime> since = default, Option<System.DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetRepoListApiResponse> NotifyGetRepoListOrDefaultAsync(string owner, string repo, Option<bool> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<System.Collections.Generic.List<string>> subjectType = default, Option<System.DateTime> since = default, Option<System.DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// The thread id is a required string, not a number.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetThreadApiResponse> NotifyGetThreadAsync(string id, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyGetThreadApiResponse> NotifyGetThreadOrDefaultAsync(string id, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes only the cancellation token; no filters apply.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyNewAvailableApiResponse> NotifyNewAvailableAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyNewAvailableApiResponse> NotifyNewAvailableOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike in the list getters, all is an Option of string here rather than bool, and lastReadAt
    /// comes first; toStatus is an optional string.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadListApiResponse> NotifyReadListAsync(Option<System.DateTime> lastReadAt = default, Option<string> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadListApiResponse> NotifyReadListOrDefaultAsync(Option<System.DateTime> lastReadAt = default, Option<string> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// This repository form takes lastReadAt last, after toStatus, whereas NotifyReadListAsync
    /// takes it first, so named arguments keep calls correct when switching between the two.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadRepoListApiResponse> NotifyReadRepoListAsync(string owner, string repo, Option<string> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<string> toStatus = default, Option<System.DateTime> lastReadAt = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadRepoListApiResponse> NotifyReadRepoListOrDefaultAsync(string owner, string repo, Option<string> all = default, Option<System.Collections.Generic.List<string>> statusTypes = default, Option<string> toStatus = default, Option<System.DateTime> lastReadAt = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a required string id and an optional toStatus string.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadThreadApiResponse> NotifyReadThreadAsync(string id, Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.INotifyReadThreadApiResponse> NotifyReadThreadOrDefaultAsync(string id, Option<string> toStatus = default, System.Threading.CancellationToken cancellationToken = default);
}
