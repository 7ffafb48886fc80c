/*
 * Like the comment-reaction post response, the OK and created outcomes are both typed with a
 * Reaction body; forbidden and not found are flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssuePostIssueReactionApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Reaction>, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Reaction> { public bool IsOk { get; } public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
