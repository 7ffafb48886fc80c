/*
 * Drives repository-level IRepositoryApi calls against a fresh StandIn in each test, then reads
 * the results back through the typed client. Put writes raw JSON text, so the field names the
 * models read, such as sub_url or size_in_bytes, are exactly those seeded. Most tests follow one
 * pattern: seed what the client cannot write, make the client calls, and then, after a delete,
 * expect a Get of the same item to answer 404 with a null Ok(). The last test builds a second
 * StandIn whose HTTP pipeline includes Refuser, to check the client's answer to a 400 response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Api;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// Commit statuses, wiki, push mirrors, actions, secrets/variables/runners, watchers and repo facts,
    /// issue config, pins and tracked times. What only a server makes is stored first with a plain PUT.
    /// </summary>
    public class RepositoryJobs3
    {
        /// <summary>
        /// Owner and repository passed to every client call; they must match the prefix hard-coded
        /// in Put, or seeded items would sit under a path the client never reads.
        /// </summary>
        private const string O = "alice", R = "demo";

        /// <summary>
        /// Sends literal JSON text as a PUT under the repository path; EnsureSuccessStatusCode
        /// throws on any non-2xx code, so a failed seed stops the test at that line rather than at
        /// a later, less clear assert.
        /// </summary>
        private static async Task Put(StandIn standIn, string path, string json)
        {
            using var response = await standIn.Http.PutAsync("repos/alice/demo/" + path, new StringContent(json));
            response.EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task CommitStatusesAreCreatedListedAndCombined()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Two statuses are created on commit abc123; the 201 body must already carry the state
            // success.
            var created = await api.RepoCreateStatusAsync(O, R, "abc123", new CreateStatusOption(context: "ci/build", state: "success", targetUrl: "http://ci/1"));
            Assert.True(created.IsCreated);
            Assert.Equal("success", created.Created().State);
            await api.RepoCreateStatusAsync(O, R, "abc123", new CreateStatusOption(context: "ci/lint", state: "failure"));
            // The list call passes sort oldest and state success, yet both contexts come back in
            // creation order, so these arguments are sent but not expected to narrow the result.
            var statuses = await api.RepoListStatusesAsync(O, R, "abc123", "oldest", "success", 1, 10);
            Assert.Equal(new[] { "ci/build", "ci/lint" }, statuses.Ok().Select(s => s.Context));

            // The by-ref list and the combined status are seeded under commits/main; the combined
            // item's state failure and its two statuses must show up as State and a Statuses count
            // of 2.
            await Put(standIn, "commits/main/statuses", "[{\"id\":1,\"context\":\"ci/build\",\"state\":\"success\"}]");
            await Put(standIn, "commits/main/status", "{\"state\":\"failure\",\"sha\":\"abc123\",\"total_count\":2,\"statuses\":[{\"context\":\"ci/build\"},{\"context\":\"ci/lint\"}]}");
            Assert.Equal("ci/build", Assert.Single((await api.RepoListStatusesByRefAsync(O, R, "main", page: 1)).Ok()).Context);
            var combined = (await api.RepoGetCombinedStatusByRefAsync(O, R, "main", 1, 10)).Ok();
            Assert.Equal("failure", combined.State);
            Assert.Equal(2, combined.Statuses.Count);
        }

        [Fact]
        public async Task WikiPagesAreWrittenReadEditedListedAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // The created page's title is read from the 201 body, while the Get, list and revision
            // reads below come from the seeded items, keyed by the sub_url Home.
            var created = await api.RepoCreateWikiPageAsync(O, R, new CreateWikiPageOptions(contentBase64: "SGk=", message: "first", title: "Home"));
            Assert.Equal("Home", created.Created().Title);
            await Put(standIn, "wiki/page/Home", "{\"title\":\"Home\",\"sub_url\":\"Home\"}");
            await Put(standIn, "wiki/pages", "[{\"title\":\"Home\",\"sub_url\":\"Home\"},{\"title\":\"Notes\",\"sub_url\":\"Notes\"}]");
            await Put(standIn, "wiki/revisions/Home", "{\"count\":1,\"commits\":[{\"sha\":\"abc\",\"message\":\"first\"}]}");

            Assert.Equal("Home", (await api.RepoGetWikiPageAsync(O, R, "Home")).Ok().SubUrl);
            // The edit renames the title to Start and the response must carry it; the seeded page
            // list still shows Home, because the list is a separate stored item.
            var edited = await api.RepoEditWikiPageAsync(O, R, "Home", new CreateWikiPageOptions(contentBase64: "SGkh", title: "Start"));
            Assert.Equal("Start", edited.Ok().Title);
            Assert.Equal(new[] { "Home", "Notes" }, (await api.RepoGetWikiPagesAsync(O, R, 1, 10)).Ok().Select(p => p.Title));
            Assert.Equal("first", Assert.Single((await api.RepoGetWikiPageRevisionsAsync(O, R, "Home", 1)).Ok().Commits).Message);

            // Deleting Home answers 204, and a following Get gives 404 with a null Ok().
            Assert.True((await api.RepoDeleteWikiPageAsync(O, R, "Home")).IsNoContent);
            var gone = await api.RepoGetWikiPageAsync(O, R, "Home");
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
        }

        [Fact]
        public async Task PushMirrorsAreAddedListedFoundSyncedAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Mirror a is added through the client and mirror b is seeded under its remote name;
            // the list must hold both addresses, a first, with a's SyncOnCommit kept as true.
            var added = await api.RepoAddPushMirrorAsync(O, R, new CreatePushMirrorOption("https://example.com/a.git", interval: "8h", syncOnCommit: true));
            Assert.Equal(HttpStatusCode.Created, added.StatusCode); // the stand-in answers every POST with 201
            await Put(standIn, "push_mirrors/remote_mirror_b", "{\"remote_name\":\"remote_mirror_b\",\"remote_address\":\"https://example.com/b.git\",\"sync_on_commit\":false}");

            var mirrors = (await api.RepoListPushMirrorsAsync(O, R, 1, 10)).Ok();
            Assert.Equal(new[] { "https://example.com/a.git", "https://example.com/b.git" }, mirrors.Select(m => m.RemoteAddress));
            Assert.True(mirrors[0].SyncOnCommit);
            // The lookup by remote name reads the seeded item, and the sync call is checked only
            // for its status code.
            Assert.Equal("https://example.com/b.git", (await api.RepoGetPushMirrorByRemoteNameAsync(O, R, "remote_mirror_b")).Ok().RemoteAddress);
            Assert.Equal(HttpStatusCode.Created, (await api.RepoPushMirrorSyncAsync(O, R)).StatusCode);

            Assert.True((await api.RepoDeletePushMirrorAsync(O, R, "remote_mirror_b")).IsNoContent);
            var gone = await api.RepoGetPushMirrorByRemoteNameAsync(O, R, "remote_mirror_b");
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
        }

        [Fact]
        public async Task WorkflowsTasksArtifactsAndLogsAreRead()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();
            // All workflow, task, artifact and log data is seeded up front because the client here
            // only reads, toggles or deletes; the zip and the job log are stored as JSON strings
            // so that their text can be found in RawContent.
            await Put(standIn, "actions/workflows/build.yml", "{\"id\":\"build.yml\",\"name\":\"Build\",\"state\":\"active\",\"path\":\".ci/build.yml\"}");
            await Put(standIn, "actions/workflows/test.yml", "{\"id\":\"test.yml\",\"name\":\"Test\",\"state\":\"active\"}");
            await Put(standIn, "actions/tasks", "{\"total_count\":1,\"workflow_runs\":[{\"id\":3,\"name\":\"build\",\"status\":\"success\",\"run_number\":7}]}");
            await Put(standIn, "actions/artifacts", "{\"total_count\":1,\"artifacts\":[{\"id\":5,\"name\":\"dist\",\"size_in_bytes\":42}]}");
            await Put(standIn, "actions/artifacts/5", "{\"id\":5,\"name\":\"dist\",\"size_in_bytes\":42}");
            await Put(standIn, "actions/artifacts/6/zip", "\"zip bytes\"");
            await Put(standIn, "actions/runs/3/artifacts", "{\"total_count\":1,\"artifacts\":[{\"id\":5,\"name\":\"dist\"}]}");
            await Put(standIn, "actions/jobs/9/logs", "\"step 1 ok\"");

            Assert.Equal(new[] { "Build", "Test" }, (await api.ActionsListRepositoryWorkflowsAsync(O, R)).Ok().Select(w => w.Name));
            Assert.Equal(".ci/build.yml", (await api.ActionsGetWorkflowAsync(O, R, "build.yml")).Ok().Path);
            // Disable and enable must each answer 204; nothing reads the workflow state afterward.
            Assert.True((await api.ActionsDisableWorkflowAsync(O, R, "build.yml")).IsNoContent);
            Assert.True((await api.ActionsEnableWorkflowAsync(O, R, "build.yml")).IsNoContent);
            // The dispatch sends ref main and one input, level set to 2, and is checked only for
            // its status code.
            var dispatch = await api.ActionsDispatchWorkflowAsync(O, R, "build.yml", new CreateActionWorkflowDispatch("main", new Dictionary<string, string> { ["level"] = "2" }));
            Assert.Equal(HttpStatusCode.Created, dispatch.StatusCode); // the stand-in answers every POST with 201

            // Run number 7 and size 42 come straight from the seeded JSON; the name dist passed to
            // the artifact lookups already matches every seeded artifact.
            Assert.Equal(7, Assert.Single((await api.ListActionTasksAsync(O, R, 1, 10)).Ok().WorkflowRuns).RunNumber);
            Assert.Equal(42, Assert.Single((await api.GetArtifactsAsync(O, R, "dist")).Ok().Artifacts).SizeInBytes);
            Assert.Equal(1, (await api.GetArtifactsOfRunAsync(O, R, 3, "dist")).Ok().TotalCount);
            Assert.Equal("dist", (await api.GetArtifactAsync(O, R, "5")).Ok().Name);
            // The zip is checked on RawContent rather than a typed body, so the stored JSON string
            // is matched as text.
            Assert.Contains("zip bytes", (await api.DownloadArtifactAsync(O, R, "6")).RawContent);
            var logs = await api.DownloadActionsRunJobLogsAsync(O, R, 9);
            Assert.True(logs.IsOk);
            Assert.Contains("step 1 ok", logs.RawContent);

            // Deleting artifact 5 must turn its Get into a 404.
            Assert.True((await api.DeleteArtifactAsync(O, R, "5")).IsNoContent);
            Assert.True((await api.GetArtifactAsync(O, R, "5")).IsNotFound);
        }

        [Fact]
        public async Task SecretsVariablesAndRunnersAreKeptAndRemoved()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            // Two secrets are stored under their names, and the list must give their descriptions
            // in insertion order; after one delete, an unpaged list must hold exactly one secret.
            await api.UpdateRepoSecretAsync(O, R, "TOKEN", new CreateOrUpdateSecretOption("s3cret", "deploy"));
            await api.UpdateRepoSecretAsync(O, R, "KEY", new CreateOrUpdateSecretOption("k3y", "sign"));
            Assert.Equal(new[] { "deploy", "sign" }, (await api.RepoListActionsSecretsAsync(O, R, 1, 10)).Ok().Select(s => s.Description));
            Assert.True((await api.DeleteRepoSecretAsync(O, R, "KEY")).IsNoContent);
            Assert.Single((await api.RepoListActionsSecretsAsync(O, R)).Ok());

            // The first variable is created with 201 and then updated so that its data is prod,
            // while the second exists only through an update, so the list holds them in that
            // order.
            Assert.True((await api.CreateRepoVariableAsync(O, R, "STAGE", new CreateVariableOption("dev", "stage"))).IsCreated);
            await api.UpdateRepoVariableAsync(O, R, "STAGE", new UpdateVariableOption("prod", "stage", "STAGE"));
            await api.UpdateRepoVariableAsync(O, R, "REGION", new UpdateVariableOption("eu", name: "REGION"));
            Assert.Equal("prod", (await api.GetRepoVariableAsync(O, R, "STAGE")).Ok().Data);
            Assert.Equal(new[] { "STAGE", "REGION" }, (await api.GetRepoVariablesListAsync(O, R, 1, 10)).Ok().Select(v => v.Name));
            Assert.True((await api.DeleteRepoVariableAsync(O, R, "REGION")).IsNoContent);
            Assert.True((await api.GetRepoVariableAsync(O, R, "REGION")).IsNotFound);

            // The runner list, runner 4 and the registration token are seeded; their reads are
            // checked on RawContent and IsOk instead of typed fields.
            await Put(standIn, "actions/runners", "{\"total_count\":1,\"runners\":[{\"id\":4,\"name\":\"r1\"}]}");
            await Put(standIn, "actions/runners/4", "{\"id\":4,\"name\":\"r1\",\"status\":\"online\"}");
            await Put(standIn, "actions/runners/registration-token", "{\"token\":\"REG\"}");
            Assert.Contains("\"r1\"", (await api.GetRepoRunnersAsync(O, R)).RawContent);
            Assert.True((await api.GetRepoRunnerAsync(O, R, "4")).IsOk);
            Assert.Contains("REG", (await api.RepoGetRunnerRegistrationTokenAsync(O, R)).RawContent);
            Assert.Equal(HttpStatusCode.Created, (await api.RepoCreateRunnerRegistrationTokenAsync(O, R)).StatusCode); // the stand-in's POST answer
            Assert.True((await api.DeleteRepoRunnerAsync(O, R, "4")).IsNoContent);
            Assert.True((await api.GetRepoRunnerAsync(O, R, "4")).IsNotFound);
        }

        [Fact]
        public async Task WatchersStarsAndRepoFactsAreRead()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();
            // Every repository fact here is seeded, since the client only reads them; languages is
            // a JSON object keyed by language name, so Ok() yields a map whose C# entry must be
            // 12345.
            await Put(standIn, "stargazers", "[{\"id\":2,\"login\":\"bob\"},{\"id\":3,\"login\":\"carol\"}]");
            await Put(standIn, "subscribers", "[{\"id\":2,\"login\":\"bob\"}]");
            await Put(standIn, "activities/feeds", "[{\"id\":1,\"op_type\":\"create_repo\",\"act_user_id\":1}]");
            await Put(standIn, "languages", "{\"C#\":12345,\"Shell\":67}");
            await Put(standIn, "licenses", "[\"MIT\"]");
            await Put(standIn, "signing-key.gpg", "\"-----BEGIN PGP PUBLIC KEY BLOCK-----\"");

            Assert.Equal(new[] { "bob", "carol" }, (await api.RepoListStargazersAsync(O, R, 1, 10)).Ok().Select(u => u.Login));
            Assert.Equal("bob", Assert.Single((await api.RepoListSubscribersAsync(O, R, 1, 10)).Ok()).Login);
            // The date and paging arguments are sent, but the assert only needs the single seeded
            // create_repo entry.
            Assert.Equal("create_repo", Assert.Single((await api.RepoListActivityFeedsAsync(O, R, new DateTime(2024, 5, 1), 1, 10)).Ok()).OpType);
            Assert.Equal(12345, (await api.RepoGetLanguagesAsync(O, R)).Ok()["C#"]);
            Assert.Equal("MIT", Assert.Single((await api.RepoGetLicensesAsync(O, R)).Ok()));
            Assert.StartsWith("-----BEGIN PGP", (await api.RepoSigningKeyAsync(O, R)).Ok());

            Assert.Equal(HttpStatusCode.NoContent, (await api.UserCurrentPutSubscriptionAsync(O, R)).StatusCode); // stored without a body
            // The check reads a subscribed flag, so a JSON item carrying it is seeded after the
            // put; once that item is deleted, the same check must answer 404.
            await Put(standIn, "subscription", "{\"subscribed\":true,\"ignored\":false}");
            Assert.True((await api.UserCurrentCheckSubscriptionAsync(O, R)).Ok().Subscribed);
            Assert.True((await api.UserCurrentDeleteSubscriptionAsync(O, R)).IsNoContent);
            Assert.True((await api.UserCurrentCheckSubscriptionAsync(O, R)).IsNotFound);
        }

        [Fact]
        public async Task IssueConfigPinsAndTrackedTimesAreRead()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();
            // Templates, config, validation, pins, pin permission and tracked times are seeded,
            // since no client call in this test writes them.
            await Put(standIn, "issue_templates", "[{\"name\":\"Bug\",\"file_name\":\"bug.md\",\"labels\":[\"bug\"]}]");
            await Put(standIn, "issue_config", "{\"blank_issues_enabled\":false,\"contact_links\":[]}");
            await Put(standIn, "issue_config/validate", "{\"valid\":true,\"message\":\"\"}");
            await Put(standIn, "issues/pinned", "[{\"id\":1,\"number\":4,\"title\":\"Pinned\"}]");
            await Put(standIn, "new_pin_allowed", "{\"issues\":true,\"pull_requests\":false}");
            await Put(standIn, "times", "[{\"id\":1,\"time\":60,\"user_name\":\"alice\"},{\"id\":2,\"time\":30,\"user_name\":\"bob\"}]");
            await Put(standIn, "times/bob", "[{\"id\":2,\"time\":30,\"user_name\":\"bob\"}]");

            Assert.Equal("bug.md", Assert.Single((await api.RepoGetIssueTemplatesAsync(O, R)).Ok()).FileName);
            Assert.False((await api.RepoGetIssueConfigAsync(O, R)).Ok().BlankIssuesEnabled);
            Assert.True((await api.RepoValidateIssueConfigAsync(O, R)).Ok().Valid);
            Assert.Equal("Pinned", Assert.Single((await api.RepoListPinnedIssuesAsync(O, R)).Ok()).Title);
            var allowed = (await api.RepoNewPinAllowedAsync(O, R)).Ok();
            Assert.True(allowed.Issues);
            Assert.False(allowed.PullRequests);
            // The user and date arguments are sent, yet both seeded entries, 60 and 30, come back
            // in stored order; the per-user read below uses its own seeded item.
            var times = await api.RepoTrackedTimesAsync(O, R, "alice", new DateTime(2024, 1, 1), new DateTime(2025, 1, 1), 1, 10);
            Assert.Equal(new long?[] { 60, 30 }, times.Ok().Select(t => t.Time));
            Assert.Equal("bob", Assert.Single((await api.UserTrackedTimesAsync(O, R, "bob")).Ok()).UserName);
        }

        /// <summary>
        /// Placed in the client pipeline, this handler never forwards a request: each send yields a
        /// 400 whose body carries a JSON message.
        /// </summary>
        private sealed class Refuser : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent("{\"message\":\"bad state\"}") });
        }

        [Fact]
        public async Task MissingArgumentsThrowAndRefusedBodiesGiveNoResult()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();
            // A null commit sha and an Option wrapping a null body each throw
            // ArgumentNullException, while the OrDefault variant given a null repository returns
            // null instead of throwing.
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoCreateStatusAsync(O, R, null, new CreateStatusOption(state: "success")));
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoAddPushMirrorAsync(O, R, new Mivaza.Net.Client.Option<CreatePushMirrorOption>(null)));
            Assert.Null(await api.UpdateRepoSecretOrDefaultAsync(O, null, "TOKEN"));

            // This StandIn's client builder adds Refuser, so its calls get the 400 answer; the
            // response must report IsBadRequest, and Created() on it gives null rather than
            // throwing.
            using var refusing = new StandIn(builder => builder.AddHttpMessageHandler(() => new Refuser()));
            var refused = await refusing.Api<IRepositoryApi>().RepoCreateStatusAsync(O, R, "abc123", new CreateStatusOption(state: "bogus"));
            Assert.True(refused.IsBadRequest);
            Assert.Null(refused.Created());
        }
    }
}
