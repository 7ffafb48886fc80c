/*
 * Exercises the generated IRepositoryApi client against a StandIn, with a fresh StandIn in each
 * test so that ids restart at 1 and no stored item carries over. Each test drives the client, then
 * checks results through Ok(), Created() or status flags. Where the client only reads data that no
 * call of its own writes, the test seeds that data with the Put helper, and it reads raw stored
 * text through Stored. Steps within a test must stay in order, because later asserts rely on ids
 * handed out by earlier creates and on items removed by earlier deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using Mivaza.Net.Api;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// Pull reviews, releases, hooks, deploy keys, collaborators and teams, topics. Where a server answers
    /// from data it makes itself (a list view, a permission, a tag index), the test stores that data first with a plain
    /// PUT; where the generic store answers another success code than a server (POST gives 201, PUT with a body 200),
    /// the test reads that code or the item the store kept.
    /// </summary>
    public class RepositoryJobs2
    {
        /// <summary>
        /// Owner and repository passed to every client call; Repo is the same pair as the path
        /// prefix the raw helpers use, so both routes reach the same stored items.
        /// </summary>
        private const string O = "alice", R = "demo", Repo = "repos/alice/demo/";

        /// <summary>
        /// Seeds an item by sending the document as JSON to a repository-relative path, and fails
        /// the test at once unless a 2xx code comes back, so later reads never run against missing
        /// data.
        /// </summary>
        private static async Task Put(StandIn standIn, string path, object document) =>
            Assert.True((await standIn.Http.PutAsJsonAsync(Repo + path, document)).IsSuccessStatusCode);

        /// <summary>
        /// Returns the raw text kept at a repository-relative path; GetStringAsync throws on a
        /// non-success status, so a bare await of this call also asserts that something was stored
        /// there.
        /// </summary>
        private static Task<string> Stored(StandIn standIn, string path) => standIn.Http.GetStringAsync(Repo + path);

        [Fact]
        public async Task PullReviews()
        {
            // Scoped to the test by using, so nothing stored here is seen by another test.
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // The first review on pull 1 gets id 1 and the second gets id 2, which the Get and
            // List asserts below rely on.
            var created = await api.RepoCreatePullReviewAsync(O, R, 1, new CreatePullReviewOptions(body: "looks good", @event: "COMMENT"));
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);
            await api.RepoCreatePullReviewAsync(O, R, 1, new CreatePullReviewOptions(body: "second"));
            Assert.Equal("looks good", (await api.RepoGetPullReviewAsync(O, R, 1, 1)).Ok().Body);
            Assert.Equal(new long?[] { 1, 2 }, (await api.RepoListPullReviewsAsync(O, R, 1)).Ok().Select(r => r.Id));

            // Submit, dismiss and undismiss each post to review 1; the raw reads below expect the
            // bodies under paths ending in a running number, and reading the undismissal path only
            // proves it exists.
            await api.RepoSubmitPullReviewAsync(O, R, 1, 1, new SubmitPullReviewOptions(body: "ok", varEvent: "APPROVED"));
            await api.RepoDismissPullReviewAsync(O, R, 1, 1, new DismissPullReviewOptions(message: "stale"));
            await api.RepoUnDismissPullReviewAsync(O, R, 1, 1);
            Assert.Contains("\"event\":\"APPROVED\"", await Stored(standIn, "pulls/1/reviews/1/1"));
            Assert.Contains("stale", await Stored(standIn, "pulls/1/reviews/1/dismissals/1"));
            await Stored(standIn, "pulls/1/reviews/1/undismissals/1");

            // Review comments are only read by the client, so they are seeded as a JSON array, and
            // position 3 must come back as the model's Position.
            await Put(standIn, "pulls/1/reviews/1/comments", new[] { new { id = 7, body = "nit", path = "a.cs", position = 3 } });
            var comment = (await api.RepoGetPullReviewCommentsAsync(O, R, 1, 1)).Ok().Single();
            Assert.Equal(("nit", "a.cs", 3), (comment.Body, comment.Path, comment.Position));

            var requests = new PullReviewRequestOptions(reviewers: new List<string> { "bob" });
            // Creating the requests answers 201; the Put between the two calls stores the item
            // that the delete is expected to remove with 204.
            Assert.True((await api.RepoCreatePullReviewRequestsAsync(O, R, 1, requests)).IsCreated);
            await Put(standIn, "pulls/1/requested_reviewers", new { reviewers = new[] { "bob" } });
            Assert.True((await api.RepoDeletePullReviewRequestsAsync(O, R, 1, requests)).IsNoContent);

            // Deleting review 2 leaves review 1 alone; a later Get of id 2 must report 404, and
            // Ok() must then give null rather than throw.
            Assert.True((await api.RepoDeletePullReviewAsync(O, R, 1, 2)).IsNoContent);
            var gone = await api.RepoGetPullReviewAsync(O, R, 1, 2);
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
        }

        [Fact]
        public async Task Releases()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // The two releases take ids 1 and 2, and Created() unwraps the 201 body of each.
            var first = (await api.RepoCreateReleaseAsync(O, R, new CreateReleaseOption("v1", name: "One", draft: false))).Created();
            var second = (await api.RepoCreateReleaseAsync(O, R, new CreateReleaseOption("v2", prerelease: true))).Created();
            Assert.Equal((1L, "v1", "One"), (first.Id.Value, first.TagName, first.Name));
            Assert.Equal("v2", (await api.RepoGetReleaseAsync(O, R, 2)).Ok().TagName);
            Assert.Equal("Uno", (await api.RepoEditReleaseAsync(O, R, 1, new EditReleaseOption(name: "Uno"))).Ok().Name);
            // Both releases come back in creation order despite the draft and prerelease
            // arguments; the second was created without a name, so its Name is null.
            Assert.Equal(new[] { "Uno", null }, (await api.RepoListReleasesAsync(O, R, draft: false, preRelease: true, page: 1, limit: 10)).Ok().Select(r => r.Name));

            // Lookups by tag and by latest answer from their own stored items, so both are seeded
            // under those paths before they are read.
            await Put(standIn, "releases/tags/v2", new { id = 2, tag_name = "v2" });
            await Put(standIn, "releases/latest", new { id = 2, tag_name = "v2" });
            Assert.Equal(2, (await api.RepoGetReleaseByTagAsync(O, R, "v2")).Ok().Id);
            Assert.Equal("v2", (await api.RepoGetLatestReleaseAsync(O, R)).Ok().TagName);
            // The tag delete and the id delete target separate stored items, so both must answer
            // 204 before release 2 is expected to be gone.
            Assert.True((await api.RepoDeleteReleaseByTagAsync(O, R, "v2")).IsNoContent);
            Assert.True((await api.RepoDeleteReleaseAsync(O, R, 2)).IsNoContent);
            Assert.True((await api.RepoGetReleaseAsync(O, R, 2)).IsNotFound);

            // The upload sends five bytes as a multipart form, and the raw stored text is expected
            // to hold the form-data header rather than parsed JSON, so the asset record is then
            // overwritten by a Put giving size 5.
            using var file = new MemoryStream(Encoding.UTF8.GetBytes("hello"));
            Assert.True((await api.RepoCreateReleaseAttachmentAsync(O, R, 1, "hello.txt", file)).IsCreated);
            Assert.Contains("name=attachment; filename=hello.txt", await Stored(standIn, "releases/1/assets/1"));
            await Put(standIn, "releases/1/assets/1", new { id = 1, name = "hello.txt", size = 5 });
            Assert.Equal(5, (await api.RepoGetReleaseAttachmentAsync(O, R, 1, 1)).Ok().Size);
            // The edit answers 200, and the renamed item must then be the only attachment listed
            // for release 1.
            Assert.Equal(HttpStatusCode.OK, (await api.RepoEditReleaseAttachmentAsync(O, R, 1, 1, new EditAttachmentOptions(name: "hi.txt"))).StatusCode);
            Assert.Equal("hi.txt", (await api.RepoListReleaseAttachmentsAsync(O, R, 1)).Ok().Single().Name);
            Assert.True((await api.RepoDeleteReleaseAttachmentAsync(O, R, 1, 1)).IsNoContent);
            Assert.True((await api.RepoGetReleaseAttachmentAsync(O, R, 1, 1)).IsNotFound);
        }

        [Fact]
        public async Task WebhooksAndGitHooks()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Both hooks share this config dictionary; the url entry is read back through
            // hook.Config.
            var config = new Dictionary<string, string> { ["url"] = "http://example.test/hook", ["content_type"] = "json" };
            var hook = (await api.RepoCreateHookAsync(O, R, new CreateHookOption(config, "mivaza", events: new List<string> { "push" }))).Created();
            Assert.Equal((1L, "mivaza", "http://example.test/hook"), (hook.Id.Value, hook.Type, hook.Config["url"]));
            await api.RepoCreateHookAsync(O, R, new CreateHookOption(config, "slack"));
            // The edit sends only active=false, yet the Get afterward must still return the push
            // event, so the edit is expected to keep the other fields of the stored hook.
            Assert.Equal(false, (await api.RepoEditHookAsync(O, R, 1, new EditHookOption(active: false))).Ok().Active);
            Assert.Equal("push", (await api.RepoGetHookAsync(O, R, 1)).Ok().Events.Single());
            Assert.Equal(new[] { "mivaza", "slack" }, (await api.RepoListHooksAsync(O, R, page: 1, limit: 10)).Ok().Select(h => h.Type));
            // Testing hook 1 posts with ref main; the trace at hooks/1/tests/1 must exist, or
            // Stored throws.
            await api.RepoTestHookAsync(O, R, 1, varRef: "main");
            await Stored(standIn, "hooks/1/tests/1");
            Assert.True((await api.RepoDeleteHookAsync(O, R, 2)).IsNoContent);
            Assert.True((await api.RepoGetHookAsync(O, R, 2)).IsNotFound);

            // Git hooks are never created through the client, so pre-receive is seeded inactive
            // with empty content, and the edit must then return the new script as its content.
            await Put(standIn, "hooks/git/pre-receive", new { name = "pre-receive", is_active = false, content = "" });
            Assert.Equal("pre-receive", (await api.RepoListGitHooksAsync(O, R)).Ok().Single().Name);
            Assert.Equal("#!/bin/sh", (await api.RepoEditGitHookAsync(O, R, "pre-receive", new EditGitHookOption("#!/bin/sh"))).Ok().Content);
            Assert.Equal("#!/bin/sh", (await api.RepoGetGitHookAsync(O, R, "pre-receive")).Ok().Content);
            Assert.True((await api.RepoDeleteGitHookAsync(O, R, "pre-receive")).IsNoContent);
            Assert.True((await api.RepoGetGitHookAsync(O, R, "pre-receive")).IsNotFound);
        }

        [Fact]
        public async Task DeployKeys()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // The first key is read-only, with title ci and id 1; the second takes id 2 and leaves
            // readOnly unset, which no assert checks.
            var key = (await api.RepoCreateKeyAsync(O, R, new CreateKeyOption("ssh-ed25519 AAAA1", "ci", readOnly: true))).Created();
            Assert.Equal((1L, "ci", true), (key.Id.Value, key.Title, key.ReadOnly.Value));
            await api.RepoCreateKeyAsync(O, R, new CreateKeyOption("ssh-ed25519 AAAA2", "deploy"));
            Assert.Equal("ssh-ed25519 AAAA2", (await api.RepoGetKeyAsync(O, R, 2)).Ok().Key);
            Assert.Equal(new[] { "ci", "deploy" }, (await api.RepoListKeysAsync(O, R, page: 1, limit: 10)).Ok().Select(k => k.Title));
            Assert.True((await api.RepoDeleteKeyAsync(O, R, 1)).IsNoContent);
            Assert.True((await api.RepoGetKeyAsync(O, R, 1)).IsNotFound);
        }

        [Fact]
        public async Task CollaboratorsTeamsAndPermissions()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // With no option body the add answers 204, and with a permission body it answers 200;
            // both codes are checked exactly.
            Assert.True((await api.RepoAddCollaboratorAsync(O, R, "bob")).IsNoContent);
            Assert.Equal(HttpStatusCode.OK, (await api.RepoAddCollaboratorAsync(O, R, "carol", new AddCollaboratorOption(permission: "read"))).StatusCode);
            Assert.True((await api.RepoCheckCollaboratorAsync(O, R, "bob")).IsNoContent);
            // The collaborator list and the per-user permission are seeded rather than built from
            // the adds; only logins and permission fields are compared, so the ids are never
            // checked.
            await Put(standIn, "collaborators", new[] { new { id = 2, login = "bob" }, new { id = 3, login = "carol" } });
            Assert.Equal(new[] { "bob", "carol" }, (await api.RepoListCollaboratorsAsync(O, R, page: 1, limit: 10)).Ok().Select(u => u.Login));
            await Put(standIn, "collaborators/carol/permission", new { permission = "read", role_name = "read", user = new { login = "carol" } });
            var permission = (await api.RepoGetRepoPermissionsAsync(O, R, "carol")).Ok();
            Assert.Equal(("read", "carol"), (permission.Permission, permission.User.Login));
            // After the delete, the check for the same login must turn from 204 to 404.
            Assert.True((await api.RepoDeleteCollaboratorAsync(O, R, "bob")).IsNoContent);
            Assert.True((await api.RepoCheckCollaboratorAsync(O, R, "bob")).IsNotFound);

            Assert.True((await api.RepoAddTeamAsync(O, R, "devs")).IsNoContent);
            // The seeded string write must deserialize to Team.PermissionEnum.Write.
            await Put(standIn, "teams/devs", new { id = 4, name = "devs", permission = "write" });
            Assert.Equal(Team.PermissionEnum.Write, (await api.RepoCheckTeamAsync(O, R, "devs")).Ok().Permission);
            Assert.Equal("devs", (await api.RepoListTeamsAsync(O, R)).Ok().Single().Name);
            Assert.True((await api.RepoDeleteTeamAsync(O, R, "devs")).IsNoContent);
            Assert.True((await api.RepoCheckTeamAsync(O, R, "devs")).IsNotFound);

            // Assignees and reviewers are separate seeded lists, and each read must yield exactly
            // one user.
            await Put(standIn, "assignees", new[] { new { login = "bob" } });
            await Put(standIn, "reviewers", new[] { new { login = "carol" } });
            Assert.Equal("bob", (await api.RepoGetAssigneesAsync(O, R)).Ok().Single().Login);
            Assert.Equal("carol", (await api.RepoGetReviewersAsync(O, R)).Ok().Single().Login);
        }

        [Fact]
        public async Task Topics()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Replacing the topics answers 200, and the list then holds both names in the order
            // given.
            Assert.Equal(HttpStatusCode.OK, (await api.RepoUpdateTopicsAsync(O, R, new RepoTopicOptions(new List<string> { "dotnet", "http" }))).StatusCode);
            Assert.Equal(new[] { "dotnet", "http" }, (await api.RepoListTopicsAsync(O, R, page: 1, limit: 10)).Ok().Topics);
            // Adding and then deleting a topic answer 204 each, and a second delete of the now
            // absent topic answers 404.
            Assert.True((await api.RepoAddTopicAsync(O, R, "client")).IsNoContent);
            Assert.True((await api.RepoDeleteTopicAsync(O, R, "client")).IsNoContent);
            Assert.True((await api.RepoDeleteTopicAsync(O, R, "client")).IsNotFound);

            // No call in this test seeds the search, and the assert fixes the expected result as a
            // single match, dotnet, with RepoCount 2.
            var found = (await api.TopicSearchAsync("dot", page: 1, limit: 10)).Ok().Single();
            Assert.Equal(("dotnet", 2L), (found.TopicName, found.RepoCount.Value));
        }

        [Fact]
        public async Task MissingItemsAndNullArguments()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Release 9 was never created, so the call returns a 404 response object instead of
            // throwing, and Ok() on it is null; editing hook 9 likewise yields a null Ok().
            var missing = await api.RepoGetReleaseAsync(O, R, 9);
            Assert.True(missing.IsNotFound);
            Assert.Null(missing.Ok());
            Assert.Null((await api.RepoEditHookAsync(O, R, 9, new EditHookOption(active: true))).Ok());

            // A null options object, an Option wrapping null and a null owner each throw
            // ArgumentNullException, while the OrDefault search variant returns null for a null
            // query instead.
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoCreatePullReviewAsync(O, R, 1, null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoCreateKeyAsync(O, R, new Option<CreateKeyOption>(null)));
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoAddTopicAsync(O, null, "x"));
            Assert.Null(await api.TopicSearchOrDefaultAsync(null));
        }
    }
}
