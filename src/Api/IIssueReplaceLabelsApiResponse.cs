/*
 * OK carries a List of Label; forbidden and not found are bodiless flags.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueReplaceLabelsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Label>> { public bool IsOk { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
