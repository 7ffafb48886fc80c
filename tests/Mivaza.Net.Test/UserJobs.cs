/*
 * Drives the user client through AddApi. Each test builds its own StandIn, resolves IUserApi from
 * it, and pairs a create, put or delete with a follow-up read, so that each step checks both the
 * status it gets and the state it leaves behind. Store writes the documents a read depends on, so
 * its calls must come before those reads. The last test puts a message handler into every API
 * client, through the StandIn builder hook, to answer one body with 422 without reaching the
 * server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Api;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// The user calls through AddApi against the stand-in. The current user "alice" comes from the seed;
    /// what other users or the server would make (followers, stars, runners, stopwatches) is stored first with a plain
    /// PUT. The stand-in answers every POST with 201 and a PUT with a body with 200, where a server may answer otherwise.
    /// </summary>
    public class UserJobs
    {
        /// <summary>
        /// Minimal user and repository documents that carry only the fields the assertions read,
        /// reused as stored bodies under several paths.
        /// </summary>
        private const string Bob = "{\"id\":2,\"login\":\"bob\"}", Tools = "{\"id\":1,\"full_name\":\"bob/tools\"}";

        /// <summary>
        /// Takes path and document arguments in alternating order. Each path is relative to the
        /// plain client's /api/v1/ base and so has no leading slash; with an odd argument count the
        /// last path reads one past the array end and throws IndexOutOfRangeException.
        /// </summary>
        private static async Task Store(StandIn standIn, params string[] pathsAndDocuments)
        {
            for (int i = 0; i < pathsAndDocuments.Length; i += 2)
            {
                var json = pathsAndDocuments[i + 1];
                // A null document sends a PUT with no content, which makes a path exist without a
                // body; the follow check on a path stored this way later answers 204.
                var content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json");
                (await standIn.Http.PutAsync(pathsAndDocuments[i], content)).EnsureSuccessStatusCode();
            }
        }

        [Fact]
        public async Task UsersAndTheCurrentUser()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            // The current user, the user lookup, the search hit and the heatmap count all come
            // from the seed.
            Assert.Equal("alice", (await api.UserGetCurrentAsync()).Ok().Login);
            Assert.Equal(1, (await api.UserGetAsync("alice")).Ok().Id);
            Assert.Equal("alice", (await api.UserSearchAsync("ali", 1, 1, 10)).Ok().Data[0].Login);
            Assert.Equal(3, (await api.UserGetHeatmapDataAsync("alice")).Ok()[0].Contributions);

            await Store(standIn, "users/alice/activities/feeds/1", "{\"id\":1,\"op_type\":\"create_repo\"}",
                "users/alice/repos/1", "{\"id\":1,\"full_name\":\"alice/one\"}", "user/teams/1", "{\"id\":1,\"name\":\"Owners\"}");
            Assert.Equal("create_repo", (await api.UserListActivityFeedsAsync("alice", true, new DateTime(2024, 5, 1), 1, 10)).Ok()[0].OpType);
            // The created repository's name comes back in the current user's list, while the
            // per-user list reads the document stored above, which has only a full name.
            Assert.True((await api.CreateCurrentUserRepoAsync(new CreateRepoOption("one"))).IsCreated);
            Assert.Equal("one", (await api.UserCurrentListReposAsync(1, 10)).Ok()[0].Name);
            Assert.Equal("alice/one", (await api.UserListReposAsync("alice", 1, 10)).Ok()[0].FullName);
            Assert.Equal("Owners", (await api.UserListTeamsAsync(1, 10)).Ok()[0].Name);

            Assert.Equal("auto", (await api.GetUserSettingsAsync()).Ok()[0].Theme);
            // The settings endpoints answer with a list, so the first entry is read; the get that
            // follows shows the update is kept.
            Assert.Equal("dark", (await api.UpdateUserSettingsAsync(new UserSettingsOptions(theme: "dark", hideEmail: true))).Ok()[0].Theme);
            Assert.Equal(true, (await api.GetUserSettingsAsync()).Ok()[0].HideEmail);

            Assert.Equal(HttpStatusCode.Created, (await api.UserUpdateAvatarAsync(new UpdateUserAvatarOption("AQID"))).StatusCode);
            await Store(standIn, "user/avatar", null); // the avatar the server keeps
            Assert.True((await api.UserDeleteAvatarAsync()).IsNoContent);
        }

        [Fact]
        public async Task Emails()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            await Store(standIn, "user/emails", "[{\"email\":\"alice@example.com\",\"verified\":true,\"primary\":true}]");
            Assert.Equal("alice@example.com", (await api.UserListEmailsAsync()).Ok()[0].VarEmail);
            Assert.True((await api.UserAddEmailAsync(new CreateEmailOption(new List<string> { "a2@example.com" }))).IsCreated);
            Assert.True((await api.UserDeleteEmailAsync(new DeleteEmailOption(new List<string> { "alice@example.com" }))).IsNoContent);
        }

        [Fact]
        public async Task FollowingAndStars()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            // A third user's following entry is stored with no body, because only its existence
            // matters to the check below; a pair that was never stored gets 404.
            await Store(standIn, "users/bob/followers/1", Bob, "users/alice/following/2", Bob, "users/carol/following/bob", null,
                "user/followers/2", Bob, "users/bob/starred/1", Tools, "user/starred/1", Tools,
                "users/bob/subscriptions/1", Tools, "user/subscriptions/1", Tools);
            Assert.Equal("bob", (await api.UserListFollowersAsync("bob", 1, 10)).Ok()[0].Login);
            Assert.Equal("bob", (await api.UserListFollowingAsync("alice", 1, 10)).Ok()[0].Login);
            Assert.True((await api.UserCheckFollowingAsync("carol", "bob")).IsNoContent);
            Assert.True((await api.UserCheckFollowingAsync("carol", "dave")).IsNotFound);
            Assert.Equal("bob", (await api.UserCurrentListFollowersAsync(1, 10)).Ok()[0].Login);

            // Follow, check, list, unfollow and check again run in this order: the put creates the
            // entry the check finds, the list then holds only that entry, and the delete removes
            // it so the last check gets 404.
            Assert.True((await api.UserCurrentPutFollowAsync("bob")).IsNoContent);
            Assert.True((await api.UserCurrentCheckFollowingAsync("bob")).IsNoContent);
            Assert.Single((await api.UserCurrentListFollowingAsync(1, 10)).Ok());
            Assert.True((await api.UserCurrentDeleteFollowAsync("bob")).IsNoContent);
            Assert.True((await api.UserCurrentCheckFollowingAsync("bob")).IsNotFound);

            // Starring follows the same put, check, delete, check order, addressed by owner and
            // repository name.
            Assert.True((await api.UserCurrentPutStarAsync("bob", "tools")).IsNoContent);
            Assert.True((await api.UserCurrentCheckStarringAsync("bob", "tools")).IsNoContent);
            Assert.True((await api.UserCurrentDeleteStarAsync("bob", "tools")).IsNoContent);
            Assert.True((await api.UserCurrentCheckStarringAsync("bob", "tools")).IsNotFound);
            // These lists read the documents stored at the start under numeric ids, which the star
            // put and delete above leave in place.
            Assert.Equal("bob/tools", (await api.UserListStarredAsync("bob", 1, 10)).Ok()[0].FullName);
            Assert.Equal("bob/tools", (await api.UserCurrentListStarredAsync(1, 10)).Ok()[0].FullName);
            Assert.Equal("bob/tools", (await api.UserListSubscriptionsAsync("bob", 1, 10)).Ok()[0].FullName);
            Assert.Equal("bob/tools", (await api.UserCurrentListSubscriptionsAsync(1, 10)).Ok()[0].FullName);
        }

        [Fact]
        public async Task SshAndGpgKeys()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            // Created() unwraps the 201 body, whose id is assigned on creation and reused by the
            // later get and delete; Id.Value throws if the body has no id.
            var laptop = (await api.UserCurrentPostKeyAsync(new CreateKeyOption("ssh-ed25519 AAAA", "laptop", true))).Created();
            Assert.True((await api.UserCurrentPostKeyAsync(new CreateKeyOption("ssh-ed25519 BBBB", "desktop"))).IsCreated);
            Assert.Equal("laptop", (await api.UserCurrentGetKeyAsync(laptop.Id.Value)).Ok().Title);
            // Both posted keys are listed, giving a count of 2.
            Assert.Equal(2, (await api.UserCurrentListKeysAsync("SHA256:x", 1, 10)).Ok().Count);
            Assert.True((await api.UserCurrentDeleteKeyAsync(laptop.Id.Value)).IsNoContent);
            Assert.True((await api.UserCurrentGetKeyAsync(laptop.Id.Value)).IsNotFound);

            Assert.Equal("T0KEN", (await api.GetVerificationTokenAsync()).Ok());
            var gpg = (await api.UserCurrentPostGPGKeyAsync(new CreateGPGKeyOption("-----BEGIN PGP PUBLIC KEY BLOCK-----", "sig"))).Created();
            Assert.Equal("-----BEGIN PGP PUBLIC KEY BLOCK-----", (await api.UserCurrentGetGPGKeyAsync(gpg.Id.Value)).Ok().ArmoredPublicKey);
            Assert.Single((await api.UserCurrentListGPGKeysAsync(1, 10)).Ok());
            Assert.True((await api.UserVerifyGPGKeyAsync()).IsCreated);
            Assert.True((await api.UserCurrentDeleteGPGKeyAsync(gpg.Id.Value)).IsNoContent);
            Assert.True((await api.UserCurrentGetGPGKeyAsync(gpg.Id.Value)).IsNotFound);

            // Keys listed for a named user come from these stored documents, not from the keys
            // posted for the current user above.
            await Store(standIn, "users/alice/keys/2", "{\"id\":2,\"title\":\"desktop\"}", "users/alice/gpg_keys/1", "{\"id\":1,\"key_id\":\"ABCD\"}");
            Assert.Equal("desktop", (await api.UserListKeysAsync("alice", "SHA256:x", 1, 10)).Ok()[0].Title);
            Assert.Equal("ABCD", (await api.UserListGPGKeysAsync("alice", 1, 10)).Ok()[0].KeyId);
        }

        [Fact]
        public async Task AccessTokensAndOAuth2Apps()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            // The token is created for the named user with one scope, which the list then shows.
            var token = (await api.UserCreateTokenAsync("alice", new CreateAccessTokenOption("ci", new List<string> { "read:user" }))).Created();
            Assert.Equal("read:user", (await api.UserGetTokensAsync("alice", 1, 10)).Ok()[0].Scopes[0]);
            // The delete takes the token id as a string, so the numeric id is formatted;
            // afterwards the list, fetched without paging arguments, is empty.
            Assert.True((await api.UserDeleteAccessTokenAsync("alice", token.Id.ToString())).IsNoContent);
            Assert.Empty((await api.UserGetTokensAsync("alice")).Ok());

            var app = (await api.UserCreateOAuth2ApplicationAsync(new CreateOAuth2ApplicationOptions("app", true, new List<string> { "https://app.example/cb" }))).Created();
            await api.UserCreateOAuth2ApplicationAsync(new CreateOAuth2ApplicationOptions("other"));
            Assert.Equal("app", (await api.UserGetOAuth2ApplicationAsync(app.Id.Value)).Ok().Name);
            Assert.Equal("renamed", (await api.UserUpdateOAuth2ApplicationAsync(app.Id.Value, new CreateOAuth2ApplicationOptions("renamed"))).Ok().Name);
            Assert.Equal(2, (await api.UserGetOauth2ApplicationAsync(1, 10)).Ok().Count);
            Assert.True((await api.UserDeleteOAuth2ApplicationAsync(app.Id.Value)).IsNoContent);
            Assert.True((await api.UserGetOAuth2ApplicationAsync(app.Id.Value)).IsNotFound);
        }

        [Fact]
        public async Task UserHooksAndBlocks()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            var config = new Dictionary<string, string> { ["url"] = "https://hooks.example/", ["content_type"] = "json" };
            var hook = (await api.UserCreateHookAsync(new CreateHookOption(config, "mivaza", true, events: new List<string> { "push" }))).Created();
            // A second hook makes the list hold two until the first is deleted, after which one is
            // left.
            await api.UserCreateHookAsync(new CreateHookOption(config, "slack"));
            Assert.Equal("mivaza", (await api.UserGetHookAsync(hook.Id.Value)).Ok().Type);
            // Editing with only active set to false returns the hook with just that flag changed.
            Assert.Equal(false, (await api.UserEditHookAsync(hook.Id.Value, new EditHookOption(active: false))).Ok().Active);
            Assert.Equal(2, (await api.UserListHooksAsync(1, 10)).Ok().Count);
            Assert.True((await api.UserDeleteHookAsync(hook.Id.Value)).IsNoContent);
            Assert.Single((await api.UserListHooksAsync()).Ok());

            // Blocking takes a reason and answers 204; the check then finds the block until the
            // unblock removes it, after which the check gets 404.
            Assert.True((await api.UserBlockUserAsync("bob", "spam")).IsNoContent);
            Assert.True((await api.UserCheckUserBlockAsync("bob")).IsNoContent);
            Assert.Single((await api.UserListBlocksAsync(1, 10)).Ok());
            Assert.True((await api.UserUnblockUserAsync("bob")).IsNoContent);
            Assert.True((await api.UserCheckUserBlockAsync("bob")).IsNotFound);
        }

        [Fact]
        public async Task UserActions()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            Assert.True((await api.UserGetRunnerRegistrationTokenAsync()).IsOk);
            Assert.Equal(HttpStatusCode.Created, (await api.UserCreateRunnerRegistrationTokenAsync()).StatusCode);
            // The runner stored under id 7 is what the get and the delete find, and after the
            // delete the get gets 404.
            await Store(standIn, "user/actions/runners/7", "{\"id\":7,\"name\":\"runner\"}");
            Assert.True((await api.GetUserRunnersAsync()).IsOk);
            Assert.True((await api.GetUserRunnerAsync("7")).IsOk);
            Assert.True((await api.DeleteUserRunnerAsync("7")).IsNoContent);
            Assert.True((await api.GetUserRunnerAsync("7")).IsNotFound);

            // The secret is set with a PUT that has a body, answered with 200; the second delete
            // gets 404 because the first already removed it.
            Assert.Equal(HttpStatusCode.OK, (await api.UpdateUserSecretAsync("TOKEN", new CreateOrUpdateSecretOption("s3cret"))).StatusCode);
            Assert.True((await api.DeleteUserSecretAsync("TOKEN")).IsNoContent);
            Assert.True((await api.DeleteUserSecretAsync("TOKEN")).IsNotFound);

            Assert.True((await api.CreateUserVariableAsync("HOST", new CreateVariableOption("example.org", "where"))).IsCreated);
            // The update sends the new value under the same name, so the following get reads the
            // changed data.
            Assert.Equal(HttpStatusCode.OK, (await api.UpdateUserVariableAsync("HOST", new UpdateVariableOption("example.net", name: "HOST"))).StatusCode);
            Assert.Equal("example.net", (await api.GetUserVariableAsync("HOST")).Ok().Data);
            Assert.Equal("HOST", (await api.GetUserVariablesListAsync(1, 10)).Ok()[0].Name);
            Assert.True((await api.DeleteUserVariableAsync("HOST")).IsNoContent);
        }

        [Fact]
        public async Task StopwatchesAndTrackedTimes()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IUserApi>();
            await Store(standIn, "user/stopwatches/1", "{\"issue_index\":3,\"repo_name\":\"tools\",\"seconds\":90}",
                "user/times/1", "{\"id\":1,\"time\":3600,\"user_name\":\"alice\"}");
            Assert.Equal(90, (await api.UserGetStopWatchesAsync(1, 10)).Ok()[0].Seconds);
            Assert.Equal(3600, (await api.UserCurrentTrackedTimesAsync(1, 10, new DateTime(2024, 1, 1), new DateTime(2025, 1, 1))).Ok()[0].Time);
        }

        /// <summary>
        /// A message handler placed in each API client's pipeline. A request whose body text
        /// contains not-an-email is answered locally with 422 and a JSON message; any other request
        /// goes on to the next handler and so to the StandIn.
        /// </summary>
        private sealed class Refuse : DelegatingHandler
        {
            /// <summary>
            /// Requests without content skip the body check; reading the body as a string is what
            /// lets the marker be found.
            /// </summary>
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                request.Content != null && (await request.Content.ReadAsStringAsync(cancellationToken)).Contains("not-an-email")
                    ? new HttpResponseMessage(HttpStatusCode.UnprocessableContent) { Content = new StringContent("{\"message\":\"invalid email\"}") }
                    : await base.SendAsync(request, cancellationToken);
        }

        [Fact]
        public async Task AMissingUserARefusedBodyAndANullArgument()
        {
            // The builder action is handed to AddApiHttpClients, so the handler is added to every
            // generated API client this StandIn registers.
            using var standIn = new StandIn(builder => builder.AddHttpMessageHandler(() => new Refuse()));
            var api = standIn.Api<IUserApi>();
            // An unknown login gets 404, and Ok() gives null rather than throwing.
            var missing = await api.UserGetAsync("nobody");
            Assert.True(missing.IsNotFound);
            Assert.Null(missing.Ok());

            // The Refuse handler answers this body with 422 before it reaches the server, so
            // Created() gives null.
            var refused = await api.UserAddEmailAsync(new CreateEmailOption(new List<string> { "not-an-email" }));
            Assert.True(refused.IsUnprocessableContent);
            Assert.Null(refused.Created());

            // A null required body makes the plain method throw ArgumentNullException, while the
            // OrDefault variant returns null for a null argument instead.
            await Assert.ThrowsAsync<ArgumentNullException>(() => api.UserCreateHookAsync(null));
            Assert.Null(await api.UserCurrentPutFollowOrDefaultAsync(null));
        }
    }
}
