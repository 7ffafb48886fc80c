/*
 * Only an OK flag, typed with a List of LicensesTemplateListEntry rather than plain strings.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IListLicenseTemplatesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.LicensesTemplateListEntry>> { public bool IsOk { get; }  }
