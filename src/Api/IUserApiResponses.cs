/*
 * Declares response contracts for user-related operations. Each one extends IApiResponse, and
 * operations that return a body also extend IOk<T> or ICreated<T> with the payload model. Their
 * boolean members report which of the operation's expected status outcomes a response matched.
 */
namespace Mivaza.Net.Api;

/// <summary>
/// No status flags are declared here, so callers only get the members inherited from IApiResponse
/// and IOk&lt;List&lt;Hook&gt;&gt;.
/// </summary>
public interface IUserListHooksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>
{

}
public interface IUserListKeysApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.PublicKey>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
public interface IUserListReposApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
public interface IUserListStarredApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
}
public interface IUserListSubscriptionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
public interface IUserListTeamsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Team>>
{
    bool IsOk { get; }
}
/// <summary>
/// The Ok payload is the UserSearch200Response model rather than a List, unlike the other listing
/// responses in this file.
/// </summary>
public interface IUserSearchApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.UserSearch200Response>
{
    bool IsOk { get; }
}
/// <summary>
/// There is no payload interface here, so the outcome is known only through the three flags.
/// </summary>
public interface IUserUnblockUserApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
public interface IUserUpdateAvatarApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
}
public interface IUserUpdateOAuth2ApplicationApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.OAuth2Application>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// This extends ICreated instead of IOk, so the GPGKey payload goes with IsCreated and not with an
/// Ok status.
/// </summary>
public interface IUserVerifyGPGKeyApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.GPGKey>
{
    bool IsCreated { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
