/*
 * Only an OK flag, typed with a List of string body.
 */
using System.Collections.Generic;
namespace Mivaza.Net.Api;
public interface IListLabelTemplatesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<string>> { public bool IsOk { get; }  }
