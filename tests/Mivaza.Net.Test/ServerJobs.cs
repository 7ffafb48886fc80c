/*
 * Checks the settings, miscellaneous, notification, package and ActivityPub clients end to end:
 * each test builds its own StandIn, which starts a server on a freshly chosen loopback port,
 * resolves one generated API interface from its service provider, and disposes everything when the
 * test ends. Seeded data is read straight back, while data only a server would create is first
 * written with Put through the plain HttpClient and then read through the generated client. The
 * tests expect Ok() to give null on a 404, and they check status flags or codes where no body
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Mivaza.Net.Api;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// Settings, templates, rendering, server facts, notifications, packages and
    /// ActivityPub through AddApi against the stand-in. Settings, templates and server facts come from its seed; what a
    /// server makes from activity (notifications, packages, a person) is stored first with a plain PUT.
    /// </summary>
    public class ServerJobs
    {
        /// <summary>
        /// Paths are relative to the plain client's base address, which ends in /api/v1/, so they
        /// must not start with a slash, since a leading slash would resolve from the host root and
        /// drop the /api/v1 prefix. EnsureSuccessStatusCode turns a refused store into an
        /// HttpRequestException, so a broken setup fails here rather than at a later assertion.
        /// </summary>
        private static async Task Put(StandIn standIn, string path, string json) =>
            (await standIn.Http.PutAsync(path, new StringContent(json, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        [Fact]
        public async Task GeneralSettings()
        {
            using var standIn = new StandIn();
            var settings = standIn.Api<ISettingsApi>();

            // An is var pattern matches every value, null included, so here it only names the
            // result once so that two of its properties can be paired into a tuple and compared
            // with the seed's values in one assertion.
            Assert.Equal((30L, 50L), (await settings.GetGeneralAPISettingsAsync()).Ok() is var api ? (api.DefaultPagingNum, api.MaxResponseItems) : default);
            Assert.Equal((true, 5L), (await settings.GetGeneralAttachmentSettingsAsync()).Ok() is var attachment ? (attachment.Enabled, attachment.MaxFiles) : default);
            Assert.False((await settings.GetGeneralRepositorySettingsAsync()).Ok().TimeTrackingDisabled);
            Assert.Equal(("auto", "+1"), (await settings.GetGeneralUISettingsAsync()).Ok() is var ui ? (ui.DefaultTheme, ui.AllowedReactions[0]) : default);
        }

        [Fact]
        public async Task Templates()
        {
            using var standIn = new StandIn();
            var misc = standIn.Api<IMiscellaneousApi>();

            // Assert.Equal on sequences compares element by element in order, so the seed must
            // list the template names in exactly this order.
            Assert.Equal(new[] { "C#", "Go" }, (await misc.ListGitignoresTemplatesAsync()).Ok());
            Assert.Contains("*.exe", (await misc.GetGitignoreTemplateInfoAsync("Go")).Ok().Body);
            Assert.Equal(new[] { "Default" }, (await misc.ListLabelTemplatesAsync()).Ok());
            // Only the label colors are projected, in the order the template returns its labels.
            Assert.Equal(new[] { "ee0701", "0288d1" }, (await misc.GetLabelTemplateInfoAsync("Default")).Ok().Select(l => l.Color));
            Assert.Equal("MIT License", (await misc.ListLicenseTemplatesAsync()).Ok().Single().Name);
            Assert.StartsWith("MIT License", (await misc.GetLicenseTemplateInfoAsync("MIT")).Ok().Body);

            // A template name absent from the seed yields a 404 response object rather than an
            // exception, and Ok() on it gives null.
            var missing = await misc.GetGitignoreTemplateInfoAsync("Cobol");
            Assert.True(missing.IsNotFound);
            Assert.Null(missing.Ok());
        }

        [Fact]
        public async Task Rendering()
        {
            // The stand-in stores each POST and answers it with 201 and the stored body, so the bodies sent are read back.
            using var standIn = new StandIn();
            var misc = standIn.Api<IMiscellaneousApi>();

            var markdown = await misc.RenderMarkdownAsync(new MarkdownOption(text: "# Title", mode: "gfm"));
            Assert.Equal(HttpStatusCode.Created, markdown.StatusCode);
            // The expected text carries an id of 1 that the request never sent, so the store adds
            // it; its keys appear in ordinal order with capitals first, and the exact string match
            // depends on that order.
            Assert.Equal("""{"Mode":"gfm","Text":"# Title","id":1}""", markdown.RawContent);
            // A text that also reads as JSON comes back as it was sent, not quoted.
            Assert.Equal("[1]", (await misc.RenderMarkdownRawAsync("[1]")).RawContent);
            // This id is also 1 although POSTs to other paths came before it, so the numbering is
            // kept per path rather than across the server.
            Assert.Equal("""{"FilePath":"README.md","Text":"*a*","id":1}""", (await misc.RenderMarkupAsync(new MarkupOption(text: "*a*", filePath: "README.md"))).RawContent);
            await Assert.ThrowsAsync<ArgumentNullException>(() => misc.RenderMarkdownRawAsync(null));
        }

        [Fact]
        public async Task ServerInformation()
        {
            using var standIn = new StandIn();
            var misc = standIn.Api<IMiscellaneousApi>();

            Assert.Equal("1.0.0", (await misc.GetVersionAsync()).Ok().Version);
            var node = (await misc.GetNodeInfoAsync()).Ok();
            Assert.Equal(("server-stand-in", true, 1L, "activitypub"), (node.Software.Name, node.OpenRegistrations, node.Usage.Users.Total, node.Protocols.Single()));
            Assert.StartsWith("-----BEGIN PGP PUBLIC KEY BLOCK-----", (await misc.GetSigningKeyAsync()).Ok());
        }

        [Fact]
        public async Task Notifications()
        {
            using var standIn = new StandIn();
            var notify = standIn.Api<INotificationApi>();
            // One thread document is reused, stored alone for the thread endpoint and wrapped in a
            // one-element array for the two list endpoints, since each endpoint reads its own
            // stored path.
            const string thread = """{"id":1,"pinned":false,"unread":true,"updated_at":"2025-01-02T03:04:05Z","url":"http://x/api/v1/notifications/threads/1","repository":{"id":1,"name":"tools","full_name":"bob/tools"},"subject":{"title":"Hammer breaks","type":"Issue","state":"open","url":"http://x/api/v1/repos/bob/tools/issues/1","html_url":"http://x/bob/tools/issues/1"}}""";
            await Put(standIn, "notifications/threads/1", thread);
            await Put(standIn, "notifications", $"[{thread}]");
            await Put(standIn, "repos/bob/tools/notifications", $"[{thread}]");
            await Put(standIn, "notifications/new", """{"new":1}""");
            var since = new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            var got = (await notify.NotifyGetThreadAsync("1")).Ok();
            Assert.Equal(("Hammer breaks", "open", "bob/tools", true), (got.Subject.Title, got.Subject.State, got.Repository.FullName, got.Unread));
            // Both sides are compared in UTC, so the check holds whatever time zone the machine
            // runs in and whatever DateTime kind the deserializer produces.
            Assert.Equal(new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc), got.UpdatedAt.Value.ToUniversalTime());
            // The filter, date and paging arguments go out with the request, but only the single
            // stored thread's id is checked.
            Assert.Equal(1L, (await notify.NotifyGetListAsync(all: true, statusTypes: new List<string> { "unread", "pinned" }, subjectType: new List<string> { "issue" }, since: since, page: 1, limit: 10)).Ok().Single().Id);
            Assert.Equal("Issue", (await notify.NotifyGetRepoListAsync("bob", "tools", before: DateTime.UtcNow)).Ok().Single().Subject.Type);
            Assert.Equal(1L, (await notify.NotifyNewAvailableAsync()).Ok().New);

            Assert.Equal(HttpStatusCode.OK, (await notify.NotifyReadThreadAsync("1", "read")).StatusCode);
            // Thread 2 was never stored, so marking it read gets 404, while thread 1 above gets
            // 200.
            Assert.True((await notify.NotifyReadThreadAsync("2")).IsNotFound);
            Assert.Equal(HttpStatusCode.NoContent, (await notify.NotifyReadListAsync(lastReadAt: since, all: "true", toStatus: "read")).StatusCode);
            Assert.Equal(HttpStatusCode.NoContent, (await notify.NotifyReadRepoListAsync("bob", "tools", statusTypes: new List<string> { "unread" }, lastReadAt: since)).StatusCode);
        }

        [Fact]
        public async Task Packages()
        {
            using var standIn = new StandIn();
            var packages = standIn.Api<IPackageApi>();
            // One package document serves the list, version list, latest and version paths below;
            // its created time is what the listing assertion compares.
            const string package = """{"id":4,"name":"left-pad","type":"npm","version":"1.0.0","created_at":"2025-01-02T03:04:05Z","html_url":"http://x/bob/-/packages/npm/left-pad/1.0.0","owner":{"id":1,"login":"bob"}}""";
            await Put(standIn, "packages/bob", $"[{package}]");
            await Put(standIn, "packages/bob/npm/left-pad", $"[{package}]");
            await Put(standIn, "packages/bob/npm/left-pad/-/latest", package);
            await Put(standIn, "packages/bob/npm/left-pad/1.0.0", package);
            // Replace rewrites every 1.0.0 in the text, both the version field and the tail of
            // html_url, which gives a distinct document for version 0.9.0 that the delete below
            // removes.
            await Put(standIn, "packages/bob/npm/left-pad/0.9.0", package.Replace("1.0.0", "0.9.0"));
            await Put(standIn, "packages/bob/npm/left-pad/1.0.0/files", """[{"id":9,"name":"left-pad-1.0.0.tgz","size":1024}]""");

            var listed = (await packages.ListPackagesAsync("bob", 1, 10, "npm", "left")).Ok().Single();
            Assert.Equal(("left-pad", "bob", new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc)), (listed.Name, listed.Owner.Login, listed.CreatedAt.Value.ToUniversalTime()));
            Assert.Equal("1.0.0", (await packages.GetPackageAsync("bob", "npm", "left-pad", "1.0.0")).Ok().Version);
            Assert.Equal(1024L, (await packages.ListPackageFilesAsync("bob", "npm", "left-pad", "1.0.0")).Ok().Single().Size);
            Assert.Equal("1.0.0", (await packages.ListPackageVersionsAsync("bob", "npm", "left-pad", 1, 10)).Ok().Single().Version);
            Assert.Equal(4L, (await packages.GetLatestPackageVersionAsync("bob", "npm", "left-pad")).Ok().Id);
            Assert.True((await packages.LinkPackageAsync("bob", "npm", "left-pad", "tools")).IsCreated);
            Assert.True((await packages.UnlinkPackageAsync("bob", "npm", "left-pad")).IsCreated);

            // Deleting the 0.9.0 version answers 204 and removes its stored document, so the
            // following get returns 404 and Ok() gives null.
            Assert.True((await packages.DeletePackageAsync("bob", "npm", "left-pad", "0.9.0")).IsNoContent);
            var gone = await packages.GetPackageAsync("bob", "npm", "left-pad", "0.9.0");
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
            await Assert.ThrowsAsync<ArgumentNullException>(() => packages.GetPackageAsync("bob", "npm", null, "1.0.0"));
        }

        [Fact]
        public async Task ActivityPub()
        {
            using var standIn = new StandIn();
            var activitypub = standIn.Api<IActivitypubApi>();
            // The person document is stored under user id 1 only; its JSON-LD @context key is read
            // back through the model's Context property.
            await Put(standIn, "activitypub/user-id/1", """{"@context":"https://www.w3.org/ns/activitystreams","id":"http://x/api/v1/activitypub/user-id/1","type":"Person"}""");

            var person = (await activitypub.ActivitypubPersonAsync(1)).Ok();
            Assert.Equal(("Person", "https://www.w3.org/ns/activitystreams"), (person.Type, person.Context));
            Assert.Null((await activitypub.ActivitypubPersonAsync(2)).Ok());
            // Posting to the inbox of user 1 is answered with 201, as the StandIn answers every
            // POST.
            Assert.Equal(HttpStatusCode.Created, (await activitypub.ActivitypubPersonInboxAsync(1)).StatusCode);
        }
    }
}
