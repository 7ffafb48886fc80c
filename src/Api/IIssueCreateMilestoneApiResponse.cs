/*
 * Response type whose created outcome carries a Milestone body; not found is a bare flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateMilestoneApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Milestone> { public bool IsCreated { get; } public bool IsNotFound { get; }  }
