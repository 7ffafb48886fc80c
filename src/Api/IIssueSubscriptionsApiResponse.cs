/*
 * Response type whose OK outcome carries a List of User; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueSubscriptionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.User>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
