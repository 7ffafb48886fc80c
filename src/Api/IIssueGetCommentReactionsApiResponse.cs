/*
 * Response type whose OK outcome carries a List of Reaction; forbidden and not found are bodiless
 * flags.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetCommentReactionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Reaction>> { public bool IsOk { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
