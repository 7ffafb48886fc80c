/*
 * xUnit tests that drive IAdminApi through a fresh StandIn per test. Each call is checked by its
 * status code, by its parsed Ok or Created body, or by what ends up stored at a path read back
 * over StandIn.Http. Put and Stored go around the API. Put places documents that the tested calls
 * depend on, and Stored fetches raw JSON so request bodies can be checked by substring. Items
 * created in a test are numbered from 1 in creation order, and several assertions rely on that.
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
    /// The admin calls through AddApi against the stand-in. The stand-in answers every POST with 201 and the
    /// stored item (a server answers some with 204), so those calls are checked by what it stored.
    /// </summary>
    public class AdminJobs
    {
        /// <summary>Stores what only a server would make (a user at its name, a list it derives).</summary>
        private static async Task Put(StandIn standIn, string path, string json) =>
            (await standIn.Http.PutAsync(path, new StringContent(json, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        /// <summary>
        /// Returns the raw body. GetStringAsync throws HttpRequestException on a non-success
        /// status, so a path with nothing stored fails the test here.
        /// </summary>
        private static async Task<string> Stored(StandIn standIn, string path) => await standIn.Http.GetStringAsync(path);

        [Fact]
        public async Task AdminUsers()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();

            // The two users are numbered 1 and 2 in creation order, which the next assertion
            // checks together with the second email.
            var bob = (await admin.AdminCreateUserAsync(new CreateUserOption("bob@example.org", "bob", password: "secret"))).Created();
            var carol = (await admin.AdminCreateUserAsync(new CreateUserOption("carol@example.org", "carol"))).Created();
            Assert.Equal((1L, 2L, "carol@example.org"), (bob.Id, carol.Id, carol.Email));
            // The expected list holds both emails even though the login filter names one user. So
            // this checks that the search parses every item it gets back, not that filtering
            // happens.
            Assert.Equal(new[] { "bob@example.org", "carol@example.org" }, (await admin.AdminSearchUsersAsync(loginName: "bob", page: 1, limit: 10)).Ok().Select(u => u.Email));

            // The user to edit is stored first at the login path. Its last_login carries a +01:00
            // offset, which the next assertion expects converted, so 04:04:05 becomes 03:04:05 in
            // UTC.
            await Put(standIn, "admin/users/bob", """{"id":1,"login":"bob","email":"bob@example.org","is_admin":false,"created":"2024-12-01T00:00:00Z","last_login":"2025-01-02T04:04:05+01:00","visibility":"public"}""");
            var edited = (await admin.AdminEditUserAsync("bob", new EditUserOption("bob", 0, fullName: "Bob Builder"))).Ok();
            Assert.Equal(("bob", "Bob Builder", new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc)), (edited.Login, edited.FullName, edited.LastLogin.Value.ToUniversalTime()));
            // The rename is answered as Created. Its request body is then read back from the
            // rename path with item number 1 appended, where the new name must appear.
            Assert.Equal(HttpStatusCode.Created, (await admin.AdminRenameUserAsync("bob", new RenameUserOption("robert"))).StatusCode);
            Assert.Contains("\"new_username\":\"robert\"", await Stored(standIn, "admin/users/bob/rename/1"));

            // The key is the first item created under that user's keys path, so its id is 1.
            // Deleting it twice shows the first delete removes it (204) and the second finds
            // nothing (404).
            var key = (await admin.AdminCreatePublicKeyAsync("bob", new CreateKeyOption("ssh-ed25519 AAAAC3Nza", "laptop"))).Created();
            Assert.Equal((1L, "laptop"), (key.Id, key.Title));
            Assert.True((await admin.AdminDeleteUserPublicKeyAsync("bob", 1)).IsNoContent);
            Assert.True((await admin.AdminDeleteUserPublicKeyAsync("bob", 1)).IsNotFound);

            // The answer to adding badges is not checked. The request body is inspected instead,
            // at item 1 under the badges path.
            await admin.AdminAddUserBadgesAsync("bob", new UserBadgeOption(new List<string> { "tester" }));
            Assert.Contains("\"badge_slugs\":[\"tester\"]", await Stored(standIn, "admin/users/bob/badges/1"));
            // The list read next comes from this stored array, so the single slug checked is the
            // one given here.
            await Put(standIn, "admin/users/bob/badges", """[{"id":7,"slug":"tester","description":"Tests things","image_url":"http://x/t.png"}]""");
            Assert.Equal("tester", (await admin.AdminListUserBadgesAsync("bob")).Ok().Single().Slug);
            Assert.True((await admin.AdminDeleteUserBadgesAsync("bob", new UserBadgeOption(new List<string> { "tester" }))).IsNoContent);

            // Two different lists are stored so that the all-emails call and the search call are
            // each shown to read their own path, since each expects only its own entry.
            await Put(standIn, "admin/emails", """[{"email":"bob@example.org","primary":true,"user_id":1,"username":"bob","verified":true}]""");
            await Put(standIn, "admin/emails/search", """[{"email":"carol@example.org","primary":true,"user_id":2,"username":"carol","verified":false}]""");
            var email = (await admin.AdminGetAllEmailsAsync(1, 10)).Ok().Single();
            Assert.Equal(("bob@example.org", true, 1L), (email.VarEmail, email.Primary, email.UserId));
            Assert.Equal("carol", (await admin.AdminSearchEmailsAsync("carol")).Ok().Single().Username);

            // The user must exist for the delete with the extra true argument to return 204. The
            // second delete, without it, finds the user gone and gets 404.
            await Put(standIn, "admin/users/carol", """{"id":2,"login":"carol"}""");
            Assert.True((await admin.AdminDeleteUserAsync("carol", true)).IsNoContent);
            Assert.True((await admin.AdminDeleteUserAsync("carol")).IsNotFound);
        }

        [Fact]
        public async Task AdminOrgsAndRepos()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();

            // The Limited enum value is sent and read back as the lowercase string "limited". The
            // org is the first one created, so its id is 1.
            var org = (await admin.AdminCreateOrgAsync("bob", new CreateOrgOption("builders", fullName: "The Builders", visibility: CreateOrgOption.VisibilityEnum.Limited))).Created();
            Assert.Equal((1L, "builders", "The Builders", "limited"), (org.Id, org.Username, org.FullName, org.Visibility));
            // The second org's raw Created body is wrapped in brackets and stored as the org list,
            // so the list call parses exactly that one org.
            await Put(standIn, "admin/orgs", $"[{(await admin.AdminCreateOrgAsync("bob", new CreateOrgOption("makers"))).RawContent}]");
            Assert.Equal("makers", (await admin.AdminGetAllOrgsAsync(1, 10)).Ok().Single().Username);

            var repo = (await admin.AdminCreateRepoAsync("bob", new CreateRepoOption("tools", description: "Hammers", autoInit: true,
                objectFormatName: CreateRepoOption.ObjectFormatNameEnum.Sha256, trustModel: CreateRepoOption.TrustModelEnum.Collaboratorcommitter))).Created();
            Assert.Equal((1L, "tools", "Hammers", Repository.ObjectFormatNameEnum.Sha256), (repo.Id, repo.Name, repo.Description, repo.ObjectFormatName));
            // The trust model is checked in the stored request body, as its lowercase enum string.
            Assert.Contains("\"trust_model\":\"collaboratorcommitter\"", await Stored(standIn, "admin/users/bob/repos/1"));

            // The unadopted list is a JSON array of plain owner/name strings, and the Ok() result
            // is compared to them as a sequence.
            await Put(standIn, "admin/unadopted", """["bob/loose","bob/stray"]""");
            Assert.Equal(new[] { "bob/loose", "bob/stray" }, (await admin.AdminUnadoptedListAsync(1, 10, "bob")).Ok());
            Assert.Equal(HttpStatusCode.Created, (await admin.AdminAdoptRepositoryAsync("bob", "loose")).StatusCode);
            // An empty object is stored at the repo's path so the delete that follows has
            // something to remove and returns 204.
            await Put(standIn, "admin/unadopted/bob/stray", "{}");
            Assert.True((await admin.AdminDeleteUnadoptedRepositoryAsync("bob", "stray")).IsNoContent);
        }

        [Fact]
        public async Task AdminSystemHooks()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();
            var config = new Dictionary<string, string> { ["url"] = "http://hooks.example.org", ["content_type"] = "json" };

            // Both hooks share one config dictionary. The first is active with push events, and
            // the second, listing issues events, gets id 2.
            var push = (await admin.AdminCreateHookAsync(new CreateHookOption(config, "mivaza", events: new List<string> { "push" }, active: true))).Created();
            var issues = (await admin.AdminCreateHookAsync(new CreateHookOption(config, "slack", events: new List<string> { "issues" }))).Created();
            Assert.Equal((1L, 2L), (push.Id, issues.Id));
            // The "is var got" pattern always matches; it only names the parsed hook so the tuple
            // can be built. The URL is read back from the config by its key.
            Assert.Equal(("mivaza", "push", "http://hooks.example.org"), ((await admin.AdminGetHookAsync(1)).Ok() is var got ? (got.Type, got.Events.Single(), got.Config["url"]) : default));

            // The edit sends only the active flag and the branch filter. The type set at creation
            // must survive, which shows that fields left out of an edit are kept.
            var edited = (await admin.AdminEditHookAsync(1, new EditHookOption(active: false, branchFilter: "main"))).Ok();
            Assert.Equal((false, "main", "mivaza"), (edited.Active, edited.BranchFilter, edited.Type));
            // The "system" filter is passed, yet both hooks are expected, with ids in creation
            // order.
            Assert.Equal(new long?[] { 1, 2 }, (await admin.AdminListHooksAsync(1, 10, "system")).Ok().Select(h => h.Id));

            Assert.True((await admin.AdminDeleteHookAsync(2)).IsNoContent);
            // After the delete, a get returns 404 and Ok() gives null rather than throwing. The
            // unfiltered list then holds the one remaining hook.
            var gone = await admin.AdminGetHookAsync(2);
            Assert.Equal(HttpStatusCode.NotFound, gone.StatusCode);
            Assert.Null(gone.Ok());
            Assert.Single((await admin.AdminListHooksAsync()).Ok());
        }

        [Fact]
        public async Task AdminCronTasks()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();

            // No tasks are created in this test, so both expected entries must already be present
            // when the StandIn starts.
            var tasks = (await admin.AdminCronListAsync(1, 10)).Ok();
            Assert.Equal(new[] { "update_mirrors", "repo_health_check" }, tasks.Select(t => t.Name));
            // Next is compared in UTC, so the check holds whatever offset the value was parsed
            // with.
            Assert.Equal(("@every 10m", 42L, new DateTime(2025, 1, 2, 3, 14, 0, DateTimeKind.Utc)), (tasks[0].Schedule, tasks[0].ExecTimes, tasks[0].Next.Value.ToUniversalTime()));
            Assert.Equal(HttpStatusCode.Created, (await admin.AdminCronRunAsync("update_mirrors")).StatusCode);
        }

        [Fact]
        public async Task AdminRunners()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();

            // The token is checked only by status and by its raw JSON containing a "token" key,
            // not by a parsed value.
            var token = await admin.AdminGetRunnerRegistrationTokenAsync();
            Assert.True(token.IsOk);
            Assert.Contains("\"token\"", token.RawContent);
            Assert.Equal(HttpStatusCode.Created, (await admin.AdminCreateRunnerRegistrationTokenAsync()).StatusCode);

            // The runner is stored under id 3, and the runner calls take that id as a string.
            await Put(standIn, "admin/actions/runners/3", """{"id":3,"name":"runner-3","status":"online"}""");
            Assert.Contains("runner-3", (await admin.GetAdminRunnersAsync()).RawContent);
            Assert.True((await admin.GetAdminRunnerAsync("3")).IsOk);
            // Delete, then get, then delete again: both later calls get 404, showing the removal
            // lasts.
            Assert.True((await admin.DeleteAdminRunnerAsync("3")).IsNoContent);
            Assert.True((await admin.GetAdminRunnerAsync("3")).IsNotFound);
            Assert.True((await admin.DeleteAdminRunnerAsync("3")).IsNotFound);
        }

        [Fact]
        public async Task AdminErrorPaths()
        {
            using var standIn = new StandIn();
            var admin = standIn.Api<IAdminApi>();

            // Calls for an unknown user get 404, and Ok() then yields null instead of throwing,
            // for the list call and the edit call alike.
            var badges = await admin.AdminListUserBadgesAsync("nobody");
            Assert.True(badges.IsNotFound);
            Assert.Null(badges.Ok());
            Assert.Null((await admin.AdminEditUserAsync("nobody", new EditUserOption("nobody", 0))).Ok());

            // Each call is awaited as a Task, so the ArgumentNullException surfaces whether it is
            // thrown on entry or inside the call. The null owner name for repo creation counts as
            // required, just like the null option bodies.
            await Assert.ThrowsAsync<ArgumentNullException>(() => admin.AdminCreateHookAsync(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => admin.AdminRenameUserAsync("bob", null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => admin.AdminCreateRepoAsync(null, new CreateRepoOption("tools")));
        }
    }
}
