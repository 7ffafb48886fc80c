/*
 * Declares the ActivityPub client: an Events property plus person and inbox calls keyed by integer
 * user id, each in plain and OrDefault forms sharing one response type.
 */
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

public interface IActivitypubApi : IApi
{
    ActivitypubApiEvents Events { get; }
    Task<IActivitypubPersonApiResponse> ActivitypubPersonAsync(int userId, CancellationToken cancellationToken = default);
    Task<IActivitypubPersonApiResponse> ActivitypubPersonOrDefaultAsync(int userId, CancellationToken cancellationToken = default);
    Task<IActivitypubPersonInboxApiResponse> ActivitypubPersonInboxAsync(int userId, CancellationToken cancellationToken = default);
    Task<IActivitypubPersonInboxApiResponse> ActivitypubPersonInboxOrDefaultAsync(int userId, CancellationToken cancellationToken = default);
}

public interface IActivitypubPersonApiResponse : IApiResponse, IOk<ActivityPub>
{
    bool IsOk { get; }
}

/// <summary>
/// Unlike the person result, the inbox result has no IOk payload and only reports no-content.
/// </summary>
public interface IActivitypubPersonInboxApiResponse : IApiResponse
{
    bool IsNoContent { get; }
}
