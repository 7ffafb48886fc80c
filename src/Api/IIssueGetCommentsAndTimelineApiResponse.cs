/*
 * Response type whose OK outcome carries a List of TimelineComment rather than plain Comment; not
 * found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetCommentsAndTimelineApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.TimelineComment>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
