/*
 * Response type whose OK outcome carries a Milestone; not found is a bare flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditMilestoneApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Milestone> { public bool IsOk { get; } public bool IsNotFound { get; }  }
