/*
 * Response type whose OK outcome carries a List of Repository; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IListForksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Repository>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
