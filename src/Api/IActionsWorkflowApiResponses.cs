/*
 * Declares result contracts for five workflow operations, each an IApiResponse with one boolean
 * per outcome it can report. The disable, dispatch and enable results carry no typed payload,
 * while the get and list results also extend IOk with a single ActionWorkflow or a List of them.
 */
namespace Mivaza.Net.Api;

public interface IActionsDisableWorkflowApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
    bool IsBadRequest { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
public interface IActionsDispatchWorkflowApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
    bool IsBadRequest { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
public interface IActionsEnableWorkflowApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
    bool IsBadRequest { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
    /// <summary>
    /// Only the enable result reports a conflict outcome; otherwise it shares its flags with
    /// disable and dispatch.
    /// </summary>
    bool IsConflict { get; }
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Get and list add an internal-server-error flag that the three command results lack.
/// </summary>
public interface IActionsGetWorkflowApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionWorkflow>
{
    bool IsOk { get; }
    bool IsBadRequest { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
    bool IsInternalServerError { get; }
}
public interface IActionsListRepositoryWorkflowsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.ActionWorkflow>>
{
    bool IsOk { get; }
    bool IsBadRequest { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
    bool IsInternalServerError { get; }
}
