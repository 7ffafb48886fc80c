/*
 * Declares admin result contracts as outcome flags; the trailing comments list each one's expected
 * status codes.
 */
using Mivaza.Net.Client;

namespace Mivaza.Net.Api;

public interface IAdminAddUserBadgesApiResponse : IApiResponse //204, 403
{
    bool IsNoContent { get; }
    bool IsForbidden { get; }
}

public interface IAdminAdoptRepositoryApiResponse : IApiResponse //204, 403, 404
{
    bool IsNoContent { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
}
