#pragma warning disable CS1591

using Mivaza.Net.Model;

using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of Mivaza's NotifyGetRepoList operation. 200 - Success
    /// </summary>
    public partial interface INotifyGetRepoListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's NotifyGetThread operation. 200 - The notification thread
    /// </summary>
    public partial interface INotifyGetThreadApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.NotificationThread>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's NotifyNewAvailable operation. 200 - Notifications Count
    /// </summary>
    public partial interface INotifyNewAvailableApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.NotificationCount>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's NotifyReadList operation. 205 - Notifications were marked read
    /// </summary>
    public partial interface INotifyReadListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IResetContent<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>
    {
        /// <summary>
        /// IsResetContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 205
        /// </summary>
        bool IsResetContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's NotifyReadRepoList operation. 205 - Notifications were marked read
    /// </summary>
    public partial interface INotifyReadRepoListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IResetContent<System.Collections.Generic.List<Mivaza.Net.Model.NotificationThread>>
    {
        /// <summary>
        /// IsResetContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 205
        /// </summary>
        bool IsResetContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's NotifyReadThread operation. 205 - Success
    /// </summary>
    public partial interface INotifyReadThreadApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IResetContent<Mivaza.Net.Model.NotificationThread>
    {
        /// <summary>
        /// IsResetContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 205
        /// </summary>
        bool IsResetContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgAddTeamMember operation. 204 - Success
    /// </summary>
    public partial interface IOrgAddTeamMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgAddTeamRepository operation. 204 - Success
    /// </summary>
    public partial interface IOrgAddTeamRepositoryApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgConcealMember operation. 204 - Success
    /// </summary>
    public partial interface IOrgConcealMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgCreate operation. 201 - Success
    /// </summary>
    public partial interface IOrgCreateApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Organization>
    {
        /// <summary>
        /// IsCreated returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 201
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsUnprocessableContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 422
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgCreateHook operation. 201 - Success
    /// </summary>
    public partial interface IOrgCreateHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// IsCreated returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 201
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgCreateLabel operation. 201 - Success
    /// </summary>
    public partial interface IOrgCreateLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Label>
    {
        /// <summary>
        /// IsCreated returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 201
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
        /// <summary>
        /// IsUnprocessableContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 422
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgCreateRunnerRegistrationToken operation. 200 - success
    /// </summary>
    public partial interface IOrgCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgCreateTeam operation. 201 - Success
    /// </summary>
    public partial interface IOrgCreateTeamApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Team>
    {
        /// <summary>
        /// IsCreated returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 201
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
        /// <summary>
        /// IsUnprocessableContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 422
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDelete operation. 204 - OrganizationDeleted
    /// </summary>
    public partial interface IOrgDeleteApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDeleteAvatar operation. 204 - success
    /// </summary>
    public partial interface IOrgDeleteAvatarApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDeleteHook operation. 204 - hook deleted
    /// </summary>
    public partial interface IOrgDeleteHookApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDeleteLabel operation. 204 - Label deleted
    /// </summary>
    public partial interface IOrgDeleteLabelApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDeleteMember operation. 204 - Success
    /// </summary>
    public partial interface IOrgDeleteMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgDeleteTeam operation. 204 - Success
    /// </summary>
    public partial interface IOrgDeleteTeamApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgEdit operation. 200 - Success
    /// </summary>
    public partial interface IOrgEditApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Organization>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgEditHook operation. 200 - Success
    /// </summary>
    public partial interface IOrgEditHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgEditLabel operation. 200 - Success
    /// </summary>
    public partial interface IOrgEditLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
        /// <summary>
        /// IsUnprocessableContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 422
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgEditTeam operation. 200 - Success
    /// </summary>
    public partial interface IOrgEditTeamApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Team>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetAll operation. 200 - success
    /// </summary>
    public partial interface IOrgGetAllApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGet operation. 200 - Success
    /// </summary>
    public partial interface IOrgGetApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Organization>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetHook operation. 200 - Success
    /// </summary>
    public partial interface IOrgGetHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetLabel operation. 200 - Success
    /// </summary>
    public partial interface IOrgGetLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetRunnerRegistrationToken operation. 200 - success
    /// </summary>
    public partial interface IOrgGetRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetTeam operation. 200 - Success
    /// </summary>
    public partial interface IOrgGetTeamApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Team>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgGetUserPermissions operation. 200 - User Permissions
    /// </summary>
    public partial interface IOrgGetUserPermissionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.OrganizationPermissions>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgIsMember operation. 204 - successful
    /// </summary>
    public partial interface IOrgIsMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsSeeOther returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 303
        /// </summary>
        bool IsSeeOther { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgIsPublicMember operation. 204 - successful
    /// </summary>
    public partial interface IOrgIsPublicMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListActionsSecrets operation. 200 - Success
    /// </summary>
    public partial interface IOrgListActionsSecretsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Secret>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListActivityFeeds operation. 200 - success
    /// </summary>
    public partial interface IOrgListActivityFeedsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Activity>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListCurrentUserOrgs operation. 200 - success
    /// </summary>
    public partial interface IOrgListCurrentUserOrgsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListHooks operation. 200 - success
    /// </summary>
    public partial interface IOrgListHooksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListLabels operation. 200 - success
    /// </summary>
    public partial interface IOrgListLabelsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Label>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListMembers operation. 200 - success
    /// </summary>
    public partial interface IOrgListMembersApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListPublicMembers operation. 200 - success
    /// </summary>
    public partial interface IOrgListPublicMembersApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListRepos operation. 200 - success
    /// </summary>
    public partial interface IOrgListReposApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeamActivityFeeds operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamActivityFeedsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Activity>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeamMember operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamMemberApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.User>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeamMembers operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamMembersApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeamRepo operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamRepoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Repository>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeamRepos operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamReposApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListTeams operation. 200 - success
    /// </summary>
    public partial interface IOrgListTeamsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Team>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgListUserOrgs operation. 200 - success
    /// </summary>
    public partial interface IOrgListUserOrgsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>
    {
        /// <summary>
        /// IsOk returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 200
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgPublicizeMember operation. 204 - Success
    /// </summary>
    public partial interface IOrgPublicizeMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgRemoveTeamMember operation. 204 - Success
    /// </summary>
    public partial interface IOrgRemoveTeamMemberApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgRemoveTeamRepository operation. 204 - Success
    /// </summary>
    public partial interface IOrgRemoveTeamRepositoryApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsForbidden returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 403
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of Mivaza's OrgUpdateAvatar operation. 204 - avatar updated
    /// </summary>
    public partial interface IOrgUpdateAvatarApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// IsNoContent returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 204
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// IsNotFound returns true when the <see cref="Mivaza.Net.Client.IApiResponse.StatusCode"/> is 404
        /// </summary>
        bool IsNotFound { get; }
    }

}
