/*
 * Declares repo-transfer acceptance results as three outcome flags over IAccepted<Repository>.
 */
namespace Mivaza.Net.Api;

public interface IAcceptRepoTransferApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IAccepted<Mivaza.Net.Model.Repository>
{
    bool IsAccepted { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
}
