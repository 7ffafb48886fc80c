/*
 * Exercises IRepositoryApi, resolved from a StandIn container, against the local server on the
 * owner and repository named by O and R. Each test builds its own StandIn, which starts its own
 * server from seed.json. Within a test the calls run in order, and later assertions depend on
 * earlier writes. Some objects only a server would persist. For those, the test copies the
 * response's RawContent into the server's store with Store, so a later read of the same path finds
 * it. A second StandIn with BinaryFile in its handler chain covers raw byte downloads, and the
 * last test checks argument validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    /// The repository calls through AddApi against the stand-in, on alice/repo1. What only a server makes (a stored repository,
    /// branch, tag or pull request, and the answers to actions) comes from the seed or a plain PUT.
    /// </summary>
    public class RepositoryJobs1
    {
        /// <summary>
        /// Every call below uses this owner and repository. Several assertions compare against the
        /// joined literal "alice/repo1", so those literals must change together with these
        /// constants.
        /// </summary>
        private const string O = "alice", R = "repo1";

        /// <summary>
        /// Resolves path against the Http client's base address, which ends in /api/v1/, so
        /// repos/alice/repo1 lands at /api/v1/repos/alice/repo1. PutAsync does not throw on an
        /// error status and the status is not checked, so a failed store shows up only as a later
        /// assertion failure.
        /// </summary>
        private static Task Store(StandIn standIn, string path, string json) => standIn.Http.PutAsync(path, new StringContent(json));

        /// <summary>Answers every call with the bytes of a binary file, which the stand-in's JSON store cannot hold.</summary>
        private sealed class BinaryFile : DelegatingHandler
        {
            /// <summary>
            /// Kept static so the binary assertions can compare each downloaded body with the exact
            /// array this handler sent.
            /// </summary>
            public static readonly byte[] Bytes = { 0x50, 0x4B, 0x03, 0x04, 0xFF, 0xFE, 0x00, 0x80 };

            /// <summary>
            /// Answers 200 with Bytes and never calls base.SendAsync, so the inner handlers and the
            /// server never see the request. Method, path and ref are ignored.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = new ByteArrayContent(Bytes) });
        }

        /// <summary>
        /// Follows one repository through its life. The create response is stored under both
        /// repos/{O}/{R} and repositories/1, so the read by ID and the read by owner and name both
        /// find it. The edit must persist for the following RepoGetAsync to report description "e".
        /// Fork, generate, migrate, mirror, merge-upstream and avatar calls are checked only on the
        /// answers the server gives.
        /// </summary>
        [Fact]
        public async Task RepositoriesAreCreatedReadEditedForkedTransferredAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            var created = await api.CreateCurrentUserRepoAsync(new CreateRepoOption(R, description: "d", varPrivate: true));
            Assert.Equal(R, created.Created().Name);
            await Store(standIn, $"repos/{O}/{R}", created.RawContent);
            await Store(standIn, "repositories/1", created.RawContent);
            Assert.True((await api.RepoGetByIDAsync(1)).Ok().Private);
            Assert.Equal("e", (await api.RepoEditAsync(O, R, new EditRepoOption(description: "e"))).Ok().Description);
            Assert.Equal("e", (await api.RepoGetAsync(O, R)).Ok().Description);
            Assert.Equal("alice/repo1", (await api.RepoSearchAsync(q: R, limit: 5)).Ok().Data[0].FullName);

            // A fork answers 202, read through Accepted(). The forks list must then hold exactly
            // one entry, owned by bob.
            Assert.True((await api.CreateForkAsync(O, R, new CreateForkOption(organization: "bob"))).Accepted().Fork);
            Assert.Equal("bob/repo1", Assert.Single((await api.ListForksAsync(O, R, 1, 5)).Ok()).FullName);
            Assert.Equal("alice", (await api.GenerateRepoAsync(O, R, new GenerateRepoOption("made", O))).Created().Owner.Login);
            Assert.True((await api.RepoMigrateAsync(new MigrateRepoOptions("http://example.com/copy.git", "copy", mirror: true))).Created().Mirror);
            Assert.True((await api.RepoMirrorSyncAsync(O, R)).IsOk);
            Assert.Equal("fast-forward", (await api.RepoMergeUpstreamAsync(O, R, new MergeUpstreamRequest("main"))).Ok().MergeType);
            Assert.True((await api.RepoUpdateAvatarAsync(O, R, new UpdateRepoAvatarOption("aGk="))).IsNoContent);
            Assert.True((await api.RepoDeleteAvatarAsync(O, R)).IsNoContent);

            // The three transfer calls are asserted independently. Reject expects alice/repo1 even
            // though accept reported bob/repo1, so no state is assumed to carry between them.
            Assert.Equal("bob", (await api.RepoTransferAsync(O, R, new TransferRepoOption("bob"))).Accepted().Owner.Login);
            Assert.Equal("bob/repo1", (await api.AcceptRepoTransferAsync(O, R)).Accepted().FullName);
            Assert.Equal("alice/repo1", (await api.RejectRepoTransferAsync(O, R)).Ok().FullName);

            Assert.True((await api.RepoDeleteAsync(O, R)).IsNoContent);
            // The delete must remove the entry stored earlier, so this read gets 404. Ok() on that
            // response returns null instead of throwing, which the next assertion depends on.
            var gone = await api.RepoGetAsync(O, R);
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
        }

        /// <summary>
        /// First reads the seeded README.md in each form the API offers, then writes files in
        /// sequence. The raw reads are expected to include the quotes of the stored JSON string.
        /// Binary downloads use a separate StandIn because the server's JSON store cannot hold
        /// them.
        /// </summary>
        [Fact]
        public async Task FilesAreReadListedCreatedUpdatedPatchedAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            Assert.Equal("IyBkZW1v", (await api.RepoGetContentsAsync(O, R, "README.md", "main")).Ok().Content);
            Assert.Equal("README.md", Assert.Single((await api.RepoGetContentsListAsync(O, R, "main")).Ok()).Name);
            // This overload takes the file list as an already serialized JSON string, while the
            // Post variant takes a GetFilesOptions. Both must return the same single blob sha.
            Assert.Equal("b1", Assert.Single((await api.RepoGetFileContentsAsync(O, R, "{\"files\":[\"README.md\"]}")).Ok()).Sha);
            Assert.Equal("b1", Assert.Single((await api.RepoGetFileContentsPostAsync(O, R, new GetFilesOptions(new List<string> { "README.md" }))).Ok()).Sha);
            Assert.Equal("\"# demo\"", new StreamReader((await api.RepoGetRawFileAsync(O, R, "README.md")).Ok()).ReadToEnd());
            Assert.Equal("\"# demo\"", new StreamReader((await api.RepoGetRawFileOrLFSAsync(O, R, "README.md", "main")).Ok()).ReadToEnd());
            Assert.True((await api.RepoGetArchiveAsync(O, R, "main.zip")).IsOk);
            Assert.True((await api.RepoGetEditorConfigAsync(O, R, "README.md")).IsOk);
            // BinaryFile is added through AddHttpMessageHandler and answers every request itself.
            // The raw-file results are cast to MemoryStream, so this depends on the library
            // buffering the body into one. The archive result exposes ContentBytes instead.
            using (var binary = new StandIn(builder => builder.AddHttpMessageHandler(() => new BinaryFile())))
            {
                var files = binary.Api<IRepositoryApi>();
                Assert.Equal(BinaryFile.Bytes, ((MemoryStream)(await files.RepoGetRawFileAsync(O, R, "logo.png")).Ok()).ToArray());
                Assert.Equal(BinaryFile.Bytes, ((MemoryStream)(await files.RepoGetRawFileOrLFSAsync(O, R, "logo.png")).Ok()).ToArray());
                Assert.Equal(BinaryFile.Bytes, (await files.RepoGetArchiveAsync(O, R, "main.zip")).ContentBytes);
            }

            Assert.Equal("Add notes", (await api.RepoCreateFileAsync(O, R, "notes.md", new CreateFileOptions("aGk=", message: "Add notes"))).Created().Commit.Message);
            // README.md already exists, so creating it again must come back as 422. Created() on
            // that response then returns null rather than throwing.
            var exists = await api.RepoCreateFileAsync(O, R, "README.md", new CreateFileOptions("aGk="));
            Assert.True(exists.IsUnprocessableContent);
            Assert.Null(exists.Created());
            // The update passes the current sha b1 and gets b3 back. The apply-diff call below
            // reuses UpdateFileOptions and passes b3 as its sha, so the two calls must stay in
            // this order.
            Assert.Equal("b3", (await api.RepoUpdateFileAsync(O, R, "README.md", new UpdateFileOptions("aGk=", "b1"))).Ok().Content.Sha);
            Assert.Equal("c5", (await api.RepoApplyDiffPatchAsync(O, R, new UpdateFileOptions("ZGlmZg==", "b3"))).Ok().Commit.Sha);
            Assert.Equal("Remove notes", (await api.RepoDeleteFileAsync(O, R, "notes.md", new DeleteFileOptions("b2"))).Ok().Commit.Message);

            // A batch with one Create operation. The response is read through Created(), and its
            // Files list must hold exactly that one path.
            var changes = new ChangeFilesOptions(new List<ChangeFileOperation> { new(ChangeFileOperation.OperationEnum.Create, "b.md", "aGk=") }, message: "Add b");
            Assert.Equal("b.md", Assert.Single((await api.RepoChangeFilesAsync(O, R, changes)).Created().Files).Path);
        }

        /// <summary>
        /// Read-only checks of blobs, trees, tags, refs, notes and commits against the seeded data.
        /// Nothing is written here.
        /// </summary>
        [Fact]
        public async Task GitDataAndCommitsAreRead()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            Assert.Equal("IyBkZW1v", (await api.GetBlobAsync(O, R, "b1")).Ok().Content);
            Assert.Equal("README.md", Assert.Single((await api.GetTreeAsync(O, R, "t1", true, 1, 10)).Ok().Tree).Path);
            Assert.Equal("c1", (await api.GetAnnotatedTagAsync(O, R, "g1")).Ok().Object.Sha);
            // Index 1 of the full ref list must be the tag, so this assertion depends on the order
            // in which the server lists refs. The filtered call asks only for heads and expects a
            // single one.
            Assert.Equal("refs/tags/v1", (await api.RepoListAllGitRefsAsync(O, R)).Ok()[1].Ref);
            Assert.Equal("c1", Assert.Single((await api.RepoListGitRefsAsync(O, R, "heads")).Ok()).Object.Sha);
            Assert.Equal("reviewed", (await api.RepoGetNoteAsync(O, R, "c1")).Ok().Message);
            Assert.Equal("first", Assert.Single((await api.RepoGetAllCommitsAsync(O, R, sha: "main", limit: 5)).Ok()).RepoCommit.Message);
            Assert.Equal("added", Assert.Single((await api.RepoGetSingleCommitAsync(O, R, "c1")).Ok().Files).Status);
            // The diff comes back as text, so only its opening git header is checked.
            Assert.StartsWith("diff --git", (await api.RepoDownloadCommitDiffOrPatchAsync(O, R, "c1", "diff")).Ok());
            Assert.Equal("c2", Assert.Single((await api.RepoCompareDiffAsync(O, R, "main...dev")).Ok().Commits).Sha);
            Assert.Equal(1, (await api.RepoGetCommitPullRequestAsync(O, R, "c1")).Ok().Number);
        }

        /// <summary>
        /// Creates dev from main and stores the answer under branches/dev, so the list then holds
        /// two branches. The rename to feature is checked only on its 204, and the delete still
        /// addresses dev. Afterwards only main is listed, which relies on the delete removing the
        /// stored entry. Branch protection then follows the same create, store and edit pattern,
        /// and ends with a 404 read.
        /// </summary>
        [Fact]
        public async Task BranchesAndTheirProtectionAreCreatedListedEditedAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            var branch = await api.RepoCreateBranchAsync(O, R, new CreateBranchRepoOption("dev", "main"));
            Assert.Equal("dev", branch.Created().Name);
            await Store(standIn, $"repos/{O}/{R}/branches/dev", branch.RawContent);
            Assert.Equal("c2", (await api.RepoGetBranchAsync(O, R, "dev")).Ok().Commit.Id);
            Assert.Equal(2, (await api.RepoListBranchesAsync(O, R, 1, 10)).Ok().Count);
            Assert.True((await api.RepoUpdateBranchAsync(O, R, "dev", new UpdateBranchRepoOption("feature"))).IsNoContent);
            Assert.True((await api.RepoDeleteBranchAsync(O, R, "dev")).IsNoContent);
            Assert.Equal("main", Assert.Single((await api.RepoListBranchesAsync(O, R)).Ok()).Name);

            var rule = await api.RepoCreateBranchProtectionAsync(O, R, new CreateBranchProtectionOption(ruleName: "main", requiredApprovals: 1));
            Assert.Equal("main", rule.Created().RuleName);
            await Store(standIn, $"repos/{O}/{R}/branch_protections/main", rule.RawContent);
            // Approvals go from 1 to 2 here, and the following get must also report 2, so the edit
            // has to persist into the stored rule.
            Assert.Equal(2, (await api.RepoEditBranchProtectionAsync(O, R, "main", new EditBranchProtectionOption(requiredApprovals: 2))).Ok().RequiredApprovals);
            Assert.Equal(2, (await api.RepoGetBranchProtectionAsync(O, R, "main")).Ok().RequiredApprovals);
            Assert.Equal("main", Assert.Single((await api.RepoListBranchProtectionAsync(O, R)).Ok()).RuleName);
            // Priorities take a list of rule ids, here the single id 1. Only the 204 status is
            // checked.
            Assert.True((await api.RepoUpdateBranchProtectionPrioriesAsync(O, R, new UpdateBranchProtectionPriories(new List<long> { 1 }))).IsNoContent);
            Assert.True((await api.RepoDeleteBranchProtectionAsync(O, R, "main")).IsNoContent);
            var gone = await api.RepoGetBranchProtectionAsync(O, R, "main");
            Assert.True(gone.IsNotFound);
            Assert.Null(gone.Ok());
        }

        [Fact]
        public async Task TagsAndTagProtectionAreCreatedListedEditedAndDeleted()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            var tag = await api.RepoCreateTagAsync(O, R, new CreateTagOption("v1", "first release", "main"));
            // Tag creation is read through Ok(), so this call is expected to answer 200 rather
            // than 201.
            Assert.Equal("v1", tag.Ok().TagName);
            await Store(standIn, $"repos/{O}/{R}/tags/v1", tag.RawContent);
            Assert.Equal("c1", (await api.RepoGetTagAsync(O, R, "v1")).Ok().Commit.Sha);
            Assert.Equal("v1", Assert.Single((await api.RepoListTagsAsync(O, R, 1, 10)).Ok()).TagName);
            // Deleting v1 must remove the stored tag, so the next read of it is 404.
            Assert.True((await api.RepoDeleteTagAsync(O, R, "v1")).IsNoContent);
            Assert.True((await api.RepoGetTagAsync(O, R, "v1")).IsNotFound);

            // Worked ids: the first protection is expected to get id 1 and the second id 2. Edit
            // and get use id 1, and delete removes id 2. That leaves a single rule whose pattern
            // is the edited r*, whose whitelist still holds O.
            Assert.Equal("v*", (await api.RepoCreateTagProtectionAsync(O, R, new CreateTagProtectionOption("v*", whitelistUsernames: new List<string> { O }))).Created().NamePattern);
            Assert.Equal(2, (await api.RepoCreateTagProtectionAsync(O, R, new CreateTagProtectionOption("rc*"))).Created().Id);
            Assert.Equal("r*", (await api.RepoEditTagProtectionAsync(O, R, 1, new EditTagProtectionOption(namePattern: "r*"))).Ok().NamePattern);
            Assert.Equal(new List<string> { O }, (await api.RepoGetTagProtectionAsync(O, R, 1)).Ok().WhitelistUsernames);
            Assert.True((await api.RepoDeleteTagProtectionAsync(O, R, 2)).IsNoContent);
            Assert.Equal("r*", Assert.Single((await api.RepoListTagProtectionAsync(O, R)).Ok()).NamePattern);
        }

        /// <summary>
        /// Creates pull 1 and stores it under pulls/1. The reads by number and by base and head
        /// then come from the store.
        /// </summary>
        [Fact]
        public async Task PullRequestsAreCreatedReadEditedMergedAndListed()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            var pull = await api.RepoCreatePullRequestAsync(O, R, new CreatePullRequestOption(@base: "main", head: "dev", title: "Add dev"));
            Assert.Equal(1, pull.Created().Number);
            await Store(standIn, $"repos/{O}/{R}/pulls/1", pull.RawContent);
            Assert.Equal("dev", (await api.RepoGetPullRequestAsync(O, R, 1)).Ok().Head.Ref);
            Assert.Equal("main", (await api.RepoGetPullRequestByBaseHeadAsync(O, R, "main", "dev")).Ok().Base.Ref);
            Assert.Equal("Add dev", Assert.Single((await api.RepoListPullRequestsAsync(O, R, state: "open", labels: new List<long> { 1 }, limit: 5)).Ok()).Title);
            // The edit answer is read through Created(), so the test expects 201 from this call.
            Assert.Equal("Add the dev branch", (await api.RepoEditPullRequestAsync(O, R, 1, new EditPullRequestOption(title: "Add the dev branch"))).Created().Title);
            Assert.Equal("c2", Assert.Single((await api.RepoGetPullRequestCommitsAsync(O, R, 1, limit: 5)).Ok()).Sha);
            Assert.Equal("modified", Assert.Single((await api.RepoGetPullRequestFilesAsync(O, R, 1, whitespace: "ignore-all")).Ok()).Status);
            Assert.Contains("[PATCH]", (await api.RepoDownloadPullDiffOrPatchAsync(O, R, 1, "patch")).Ok());
            Assert.Equal(1, Assert.Single((await api.RepoListPinnedPullRequestsAsync(O, R)).Ok()).Number);

            // Update and merge are checked only on status. After the merge, the is-merged check
            // gives 204. Once the scheduled auto-merge is cancelled, the same check must give 404.
            Assert.True((await api.RepoUpdatePullRequestAsync(O, R, 1, "rebase")).IsOk);
            Assert.True((await api.RepoMergePullRequestAsync(O, R, 1, new MergePullRequestOption(MergePullRequestOption.DoEnum.Merge))).IsOk);
            Assert.True((await api.RepoPullRequestIsMergedAsync(O, R, 1)).IsNoContent);
            Assert.True((await api.RepoCancelScheduledAutoMergeAsync(O, R, 1)).IsNoContent);
            Assert.True((await api.RepoPullRequestIsMergedAsync(O, R, 1)).IsNotFound);
        }

        /// <summary>
        /// A null required argument must raise ArgumentNullException, and ParamName must match the
        /// API parameter name, owner or body.
        /// </summary>
        [Fact]
        public async Task NullRequiredArgumentsThrowBeforeAnyRequest()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IRepositoryApi>();

            Assert.Equal("owner", (await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoGetAsync(null, R))).ParamName);
            Assert.Equal("body", (await Assert.ThrowsAsync<ArgumentNullException>(() => api.RepoTransferAsync(O, R, null))).ParamName);
        }
    }
}
