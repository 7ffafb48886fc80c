/*
 * Response type whose OK outcome carries a List of Label; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetLabelsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Label>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
