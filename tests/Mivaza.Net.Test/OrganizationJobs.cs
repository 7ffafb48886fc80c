/*
 * Drives IOrganizationApi calls through the client built by dependency injection against StandIn,
 * checking typed results and the recorded request lines. Start makes one Wire per test and puts it
 * in the client's handler chain, and it hands the same instance back through an out parameter, so
 * a test can read Lines or set Answer midway. Put seeds StandIn through its own Http client, and
 * those requests never show in Lines. Recorded lines include the request body text, and tests
 * assert on chosen lines or filtered subsets rather than on the whole sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Api;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// The organization calls through AddApi against the stand-in. Where the plain store cannot make the
    /// server's answer, the test stores it first with a plain PUT; the wire shows what the library sent.
    /// </summary>
    public class OrganizationJobs
    {
        /// <summary>Records "METHOD path?query body" of each request (with a content type other than JSON); answers <see cref="Answer"/> itself when set.</summary>
        private sealed class Wire : DelegatingHandler
        {
            /// <summary>
            /// One entry per request, in send order.
            /// </summary>
            public readonly List<string> Lines = new();

            /// <summary>
            /// When null, requests pass through. Once it is set, every later request is answered
            /// with that status and a JSON message, and is still logged first.
            /// </summary>
            public HttpStatusCode? Answer;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // A request without content logs no body part. Otherwise the line gets a space and
                // the body text.
                string type = request.Content?.Headers.ContentType?.MediaType, body = request.Content == null ? "" : " " + await request.Content.ReadAsStringAsync(cancellationToken);
                // Only non-JSON bodies get their media type appended after as, so a JSON request
                // reads as method, path and body.
                if (request.Content != null && type != "application/json")
                    body += " as " + type;
                // Substring(7) drops the seven characters of /api/v1, so /api/v1/orgs/x is logged
                // as /orgs/x.
                Lines.Add($"{request.Method} {request.RequestUri.AbsolutePath.Substring(7)}{QueryWithoutTokens(request.RequestUri.Query)}{body}");
                if (Answer != null)
                    return new HttpResponseMessage(Answer.Value) { Content = new StringContent("{\"message\":\"refused\"}") };
                return await base.SendAsync(request, cancellationToken);
            }

            private static string QueryWithoutTokens(string query)
            {
                // Drops empty pieces and any access_token, sudo or token pair, and returns an
                // empty string when nothing is left, so no bare ? is logged.
                var rest = query.TrimStart('?').Split('&').Where(p => p.Length > 0 && !p.StartsWith("access_token=") && !p.StartsWith("sudo=") && !p.StartsWith("token="));
                return rest.Any() ? "?" + string.Join("&", rest) : "";
            }
        }

        /// <summary>
        /// The same Wire goes back to the test and into every client the builder makes, so all
        /// requests land in one list.
        /// </summary>
        private static StandIn Start(out Wire wire)
        {
            // The wire is copied into a local because C# does not let a lambda capture an out
            // parameter.
            var recorder = wire = new Wire();
            return new StandIn(builder => builder.AddHttpMessageHandler(() => recorder));
        }

        private static async Task Put(StandIn standIn, string path, string json)
        {
            // Sends the seed with an explicit UTF-8 JSON content type, and fails the test on any
            // status that is not a success.
            var answer = await standIn.Http.PutAsync(path, new StringContent(json, Encoding.UTF8, "application/json"));
            answer.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// User records in the shape that the member lists return, used as seeds.
        /// </summary>
        private const string Alice = "{\"id\":1,\"login\":\"alice\"}";
        private const string Bob = "{\"id\":2,\"login\":\"bob\"}";

        [Fact]
        public async Task OrganizationsAreCreatedReadEditedListedRenamedAndDeleted()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            // Visibility is an enum, and the check on the first recorded line shows it sent as its
            // wire value, limited.
            var created = await api.OrgCreateAsync(new CreateOrgOption("acme", fullName: "Acme", visibility: CreateOrgOption.VisibilityEnum.Limited));
            Assert.True(created.IsCreated);
            Assert.Equal("acme", created.Created().Username);
            Assert.Contains("\"visibility\":\"limited\"", wire.Lines[0]);
            await Put(standIn, "orgs/acme", created.RawContent); // the server keeps an org under its name
            // The same raw record is stored under the current-user and per-user list paths, so
            // both list calls below find it.
            await Put(standIn, "user/orgs/acme", created.RawContent);
            await Put(standIn, "users/alice/orgs/acme", created.RawContent);

            Assert.Equal("Acme", (await api.OrgGetAsync("acme")).Ok().FullName);
            var edited = (await api.OrgEditAsync("acme", new EditOrgOption(description: "Tools"))).Ok();
            // The edit sets the description, while the full name given at creation stays.
            Assert.Equal(("Tools", "Acme"), (edited.Description, edited.FullName));
            Assert.Contains((await api.OrgGetAllAsync(page: 1, limit: 10)).Ok(), o => o.Username == "acme");
            Assert.Equal("acme", Assert.Single((await api.OrgListCurrentUserOrgsAsync()).Ok()).Username);
            Assert.Equal("acme", Assert.Single((await api.OrgListUserOrgsAsync("alice")).Ok()).Username);
            var permissions = (await api.OrgGetUserPermissionsAsync("alice", "acme")).Ok();
            // Both flags are nullable, so each is compared with true explicitly.
            Assert.True(permissions.IsOwner == true && permissions.CanCreateRepository == true);
            // The date goes out with its time part too, so the final check matches the query only
            // by its date=2024-05-01 prefix.
            var feed = (await api.OrgListActivityFeedsAsync("acme", date: new DateTime(2024, 5, 1))).Ok();
            Assert.Equal(("create_repo", "alice", "acme/tool"), (Assert.Single(feed).OpType, feed[0].ActUser.Login, feed[0].Repo.FullName));

            // Avatar update and rename are checked only for a status below 400, so any success
            // code passes.
            Assert.True((await api.OrgUpdateAvatarAsync("acme", new UpdateUserAvatarOption(image: "iVBORw0KGgo="))).StatusCode < HttpStatusCode.BadRequest);
            // The avatar is seeded so that the delete below finds a record and answers 204.
            await Put(standIn, "orgs/acme/avatar", "{}");
            Assert.True((await api.OrgDeleteAvatarAsync("acme")).IsNoContent);
            Assert.True((await api.RenameOrgAsync("acme", new RenameOrgOption("acme-labs"))).StatusCode < HttpStatusCode.BadRequest);
            Assert.True((await api.OrgDeleteAsync("acme")).IsNoContent);
            var gone = await api.OrgGetAsync("acme");
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());

            // The filter keeps the org list, avatar and rename lines in send order. The image
            // string goes into the JSON body unchanged.
            Assert.Equal(new[]
            {
                "GET /orgs?page=1&limit=10",
                "POST /orgs/acme/avatar {\"image\":\"iVBORw0KGgo=\"}",
                "DELETE /orgs/acme/avatar",
                "POST /orgs/acme/rename {\"new_name\":\"acme-labs\"}",
            }, wire.Lines.Where(l => l.StartsWith("GET /orgs?") || l.Contains("avatar") || l.Contains("rename")));
            Assert.Contains(wire.Lines, l => l.StartsWith("GET /orgs/acme/activities/feeds?date=2024-05-01"));
        }

        [Fact]
        public async Task MembersArePublicizedConcealedAndRemovedAndUsersBlocked()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            // Members are seeded one record per login, and the list returns both.
            await Put(standIn, "orgs/acme/members/alice", Alice);
            await Put(standIn, "orgs/acme/members/bob", Bob);
            Assert.Equal(new[] { "alice", "bob" }, (await api.OrgListMembersAsync("acme")).Ok().Select(u => u.Login));
            // Membership is answered only by status: anything but 404 means a member.
            Assert.False((await api.OrgIsMemberAsync("acme", "bob")).IsNotFound);
            Assert.True((await api.OrgDeleteMemberAsync("acme", "bob")).IsNoContent);
            Assert.True((await api.OrgIsMemberAsync("acme", "bob")).IsNotFound);

            Assert.True((await api.OrgPublicizeMemberAsync("acme", "alice")).IsNoContent);
            // Publicizing changes only the status the check returns. The public list needs its own
            // seed, stored below.
            Assert.True((await api.OrgIsPublicMemberAsync("acme", "alice")).IsNoContent);
            await Put(standIn, "orgs/acme/public_members/alice", Alice); // the server lists the user
            Assert.Equal("alice", Assert.Single((await api.OrgListPublicMembersAsync("acme")).Ok()).Login);
            Assert.True((await api.OrgConcealMemberAsync("acme", "alice")).IsNoContent);
            Assert.True((await api.OrgIsPublicMemberAsync("acme", "alice")).IsNotFound);

            // The note travels as a query pair on the PUT, not in a body, as the Contains check at
            // the end shows.
            Assert.True((await api.OrganizationBlockUserAsync("acme", "carol", note: "spam")).IsNoContent);
            Assert.True((await api.OrganizationCheckUserBlockAsync("acme", "carol")).IsNoContent);
            await Put(standIn, "orgs/acme/blocks/carol", "{\"id\":3,\"login\":\"carol\"}");
            Assert.Equal("carol", Assert.Single((await api.OrganizationListBlocksAsync("acme", limit: 5)).Ok()).Login);
            Assert.True((await api.OrganizationUnblockUserAsync("acme", "carol")).IsNoContent);
            // After unblocking, the check answers 404.
            Assert.True((await api.OrganizationCheckUserBlockAsync("acme", "carol")).IsNotFound);
            Assert.Contains("PUT /orgs/acme/blocks/carol?note=spam", wire.Lines);
            Assert.Contains("GET /orgs/acme/blocks?limit=5", wire.Lines);
        }

        [Fact]
        public async Task TeamsAreCreatedEditedSearchedAndGetMembersAndRepos()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            // Permission is an enum sent as write, and the units list goes into the same body.
            var devs = await api.OrgCreateTeamAsync("acme", new CreateTeamOption("devs", permission: CreateTeamOption.PermissionEnum.Write, units: new List<string> { "repo.code" }));
            var ops = await api.OrgCreateTeamAsync("acme", new CreateTeamOption("ops", description: "Operations"));
            // Teams are numbered 1 and 2 in creation order, and later calls address them by those
            // ids.
            Assert.Equal((1L, "devs"), (devs.Created().Id.Value, devs.Created().Name));
            Assert.Equal(new[] { "devs", "ops" }, (await api.OrgListTeamsAsync("acme")).Ok().Select(t => t.Name));
            // The stored team is the create response with its closing brace trimmed and
            // organization and units_map fields appended.
            await Put(standIn, "teams/1", devs.RawContent.TrimEnd('}') + ",\"organization\":{\"id\":3,\"username\":\"acme\"},\"units_map\":{\"repo.code\":\"write\"}}");
            await Put(standIn, "teams/2", ops.RawContent); // the server keeps a team under its id

            var team = (await api.OrgGetTeamAsync(1)).Ok();
            // Permission is compared through its lower-cased member name, so the enum member must
            // read write once lower-cased.
            Assert.Equal(("write", "acme", "write"), (team.Permission.ToString().ToLowerInvariant(), team.Organization.Username, team.UnitsMap["repo.code"]));
            // The is var pattern binds the result of one call so that two of its fields can be
            // read.
            Assert.Equal(("devs", "Developers"), ((await api.OrgEditTeamAsync(1, new EditTeamOption("devs", description: "Developers"))).Ok() is var t ? (t.Name, t.Description) : default));
            // Search answers an envelope with ok and data, so the teams sit in Ok().Data.
            await Put(standIn, "orgs/acme/teams/search", "{\"ok\":true,\"data\":[" + devs.RawContent + "]}");
            Assert.Equal("devs", Assert.Single((await api.TeamSearchAsync("acme", q: "dev", includeDesc: true)).Ok().Data).Name);
            Assert.True((await api.OrgDeleteTeamAsync(2)).IsNoContent);
            Assert.True((await api.OrgGetTeamAsync(2)).IsNotFound);

            Assert.True((await api.OrgAddTeamMemberAsync(1, "alice")).IsNoContent);
            await Put(standIn, "teams/1/members/alice", Alice); // the server answers with the user
            Assert.Equal("alice", Assert.Single((await api.OrgListTeamMembersAsync(1)).Ok()).Login);
            Assert.Equal("alice", (await api.OrgListTeamMemberAsync(1, "alice")).Ok().Login);
            Assert.True((await api.OrgRemoveTeamMemberAsync(1, "alice")).IsNoContent);
            Assert.True((await api.OrgListTeamMemberAsync(1, "alice")).IsNotFound);

            // A repository is added by owner and name in the path. The single and list answers are
            // seeded separately because they live at different paths.
            Assert.True((await api.OrgAddTeamRepositoryAsync(1, "acme", "tool")).IsNoContent);
            const string tool = "{\"id\":5,\"name\":\"tool\",\"full_name\":\"acme/tool\"}";
            await Put(standIn, "teams/1/repos/acme/tool", tool);
            await Put(standIn, "teams/1/repos", "[" + tool + "]");
            Assert.Equal("acme/tool", Assert.Single((await api.OrgListTeamReposAsync(1)).Ok()).FullName);
            Assert.Equal("tool", (await api.OrgListTeamRepoAsync(1, "acme", "tool")).Ok().Name);
            Assert.True((await api.OrgRemoveTeamRepositoryAsync(1, "acme", "tool")).IsNoContent);
            Assert.True((await api.OrgListTeamRepoAsync(1, "acme", "tool")).IsNotFound);
            Assert.Equal("commit_repo", Assert.Single((await api.OrgListTeamActivityFeedsAsync(1, date: new DateTime(2024, 5, 1))).Ok()).OpType);

            // The first line is the create for devs, so the wire value of permission is checked
            // there.
            Assert.Contains("\"permission\":\"write\"", wire.Lines[0]);
            Assert.Contains("GET /orgs/acme/teams/search?q=dev&include_desc=true", wire.Lines);
            Assert.Contains(wire.Lines, l => l.StartsWith("GET /teams/1/activities/feeds?date=2024-05-01"));
        }

        [Fact]
        public async Task OrgReposHooksAndLabelsAreCreatedListedEditedAndDeleted()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            Assert.Equal("tool", (await api.CreateOrgRepoAsync("acme", new CreateRepoOption("tool", varPrivate: true))).Created().Name);
            // The deprecated call posts to /org/{org}/repos, with org in the singular, so lib is
            // stored elsewhere and the org's list shows only tool. Its body holds only the name
            // because unset options are left out.
            Assert.True((await api.CreateOrgRepoDeprecatedAsync("acme", new CreateRepoOption("lib"))).IsCreated);
            Assert.Equal("tool", Assert.Single((await api.OrgListReposAsync("acme")).Ok()).Name);
            Assert.Contains("POST /org/acme/repos {\"name\":\"lib\"}", wire.Lines);

            // The hook config is a string map, and url is read back from it below.
            var config = new Dictionary<string, string> { ["url"] = "http://127.0.0.1/hook", ["content_type"] = "json" };
            Assert.True((await api.OrgCreateHookAsync("acme", new CreateHookOption(config, "mivaza", events: new List<string> { "push" }))).IsCreated);
            // The second hook gets id 2, which is the one deleted below.
            Assert.Equal(2L, (await api.OrgCreateHookAsync("acme", new CreateHookOption(config, "slack"))).Created().Id);
            Assert.Equal(2, (await api.OrgListHooksAsync("acme")).Ok().Count);
            Assert.Equal("http://127.0.0.1/hook", (await api.OrgGetHookAsync("acme", 1)).Ok().Config["url"]);
            Assert.False((await api.OrgEditHookAsync("acme", 1, new EditHookOption(active: false))).Ok().Active);
            Assert.True((await api.OrgDeleteHookAsync("acme", 2)).IsNoContent);
            Assert.True((await api.OrgGetHookAsync("acme", 2)).IsNotFound);

            Assert.Equal("bug", (await api.OrgCreateLabelAsync("acme", new CreateLabelOption("bug", "#ee0701"))).Created().Name);
            Assert.True((await api.OrgCreateLabelAsync("acme", new CreateLabelOption("docs", "#0288d1", description: "Documentation"))).IsCreated);
            Assert.Equal(new[] { "bug", "docs" }, (await api.OrgListLabelsAsync("acme")).Ok().Select(l => l.Name));
            // The colour reads back exactly as sent, # included.
            Assert.Equal("#ee0701", (await api.OrgGetLabelAsync("acme", 1)).Ok().Color);
            Assert.Equal("defect", (await api.OrgEditLabelAsync("acme", 1, new EditLabelOption(name: "defect"))).Ok().Name);
            Assert.True((await api.OrgDeleteLabelAsync("acme", 2)).IsNoContent);
            Assert.True((await api.OrgGetLabelAsync("acme", 2)).IsNotFound);
        }

        [Fact]
        public async Task OrgSecretsVariablesAndRunnersAreKept()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            // A secret is set by PUT and its value is never read back. The listing needs a seeded
            // record holding only name and created_at.
            Assert.True((await api.UpdateOrgSecretAsync("acme", "TOKEN", new CreateOrUpdateSecretOption("s3cret"))).StatusCode < HttpStatusCode.BadRequest);
            await Put(standIn, "orgs/acme/actions/secrets/TOKEN", "{\"name\":\"TOKEN\",\"created_at\":\"2024-05-01T10:00:00Z\"}");
            Assert.Equal("TOKEN", Assert.Single((await api.OrgListActionsSecretsAsync("acme")).Ok()).Name);
            Assert.True((await api.DeleteOrgSecretAsync("acme", "TOKEN")).IsNoContent);
            // A second delete of the same secret answers 404, showing that the first one removed
            // it.
            Assert.True((await api.DeleteOrgSecretAsync("acme", "TOKEN")).IsNotFound);

            // A variable is created by POST and updated by PUT at the same path, and the update
            // body carries both a new value and a new name.
            Assert.True((await api.CreateOrgVariableAsync("acme", "REGION", new CreateVariableOption("eu"))).StatusCode < HttpStatusCode.BadRequest);
            await Put(standIn, "orgs/acme/actions/variables/REGION", "{\"name\":\"REGION\",\"data\":\"eu\",\"owner_id\":3}");
            Assert.Equal("eu", (await api.GetOrgVariableAsync("acme", "REGION")).Ok().Data);
            Assert.True((await api.UpdateOrgVariableAsync("acme", "REGION", new UpdateVariableOption("us", name: "ZONE"))).StatusCode < HttpStatusCode.BadRequest);
            // After the update the list shows ZONE, while the deletes below still put REGION in
            // the path.
            Assert.Equal("ZONE", Assert.Single((await api.GetOrgVariablesListAsync("acme")).Ok()).Name);
            Assert.True((await api.DeleteOrgVariableAsync("acme", "REGION")).IsNoContent);
            Assert.True((await api.DeleteOrgVariableAsync("acme", "REGION")).IsNotFound);

            // Runner calls are checked only by status: runner 7 is read, deleted, and then answers
            // 404.
            Assert.True((await api.GetOrgRunnersAsync("acme")).IsOk);
            Assert.True((await api.GetOrgRunnerAsync("acme", "7")).IsOk);
            Assert.True((await api.DeleteOrgRunnerAsync("acme", "7")).IsNoContent);
            Assert.True((await api.GetOrgRunnerAsync("acme", "7")).IsNotFound);
            Assert.True((await api.OrgGetRunnerRegistrationTokenAsync("acme")).IsOk);
            Assert.True((await api.OrgCreateRunnerRegistrationTokenAsync("acme")).StatusCode < HttpStatusCode.BadRequest);

            // The filter keeps lines that start with P (PUT, POST, PATCH) in send order. The
            // registration-token POST has no body, so its line ends at the path.
            Assert.Equal(new[]
            {
                "PUT /orgs/acme/actions/secrets/TOKEN {\"data\":\"s3cret\"}",
                "POST /orgs/acme/actions/variables/REGION {\"data\":\"eu\"}",
                "PUT /orgs/acme/actions/variables/REGION {\"data\":\"us\",\"name\":\"ZONE\"}",
                "POST /orgs/acme/actions/runners/registration-token",
            }, wire.Lines.Where(l => l.StartsWith("P")));
        }

        [Fact]
        public async Task ErrorsReadAsFlagsWithANullResultOrThrowForAMissingArgument()
        {
            using var standIn = Start(out var wire);
            var api = standIn.Api<IOrganizationApi>();
            // Team 9 was never made. The 404 reads as a flag with a null Ok() and a false TryOk,
            // and nothing throws.
            var team = await api.OrgGetTeamAsync(9);
            Assert.True(team.IsNotFound);
            Assert.Null(team.Ok());
            Assert.False(team.TryOk(out _));
            // Listing hooks of an unknown org gives null, not an empty list.
            Assert.Null((await api.OrgListHooksAsync("nobody")).Ok());

            // A null required argument throws ArgumentNullException before anything is sent.
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.OrgCreateAsync(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.OrgGetAsync(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.OrgEditAsync("acme", null));
            // The OrDefault form gives null for a null argument instead of throwing.
            Assert.Null(await api.OrgAddTeamRepositoryOrDefaultAsync(1, "acme", null));

            wire.Answer = HttpStatusCode.UnprocessableEntity; // a body the server refuses
            // From here on every request gets 422 without reaching StandIn. The response reads as
            // IsUnprocessableContent, and Created() is null.
            var refused = await api.OrgCreateAsync(new CreateOrgOption("bad name"));
            Assert.True(refused.IsUnprocessableContent);
            Assert.Null(refused.Created());
            // An empty new name also comes back as 422, since Answer stays set for every later
            // request.
            Assert.True((await api.RenameOrgAsync("acme", new RenameOrgOption(""))).IsUnprocessableContent);
        }
    }
}
