/*
 * Response type whose OK outcome carries one Milestone; not found is a flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetMilestoneApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Milestone> { public bool IsOk { get; } public bool IsNotFound { get; }  }
