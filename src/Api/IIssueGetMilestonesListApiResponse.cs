/*
 * Response type whose OK outcome carries a List of Milestone; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetMilestonesListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Milestone>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
