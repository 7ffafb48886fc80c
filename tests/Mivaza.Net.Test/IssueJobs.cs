/*
 * Drives the issue endpoints of IIssueApi through the client built by dependency injection against
 * StandIn, and checks both the typed result and the exact request line of each call. Job puts a
 * Log handler into the Api client's handler chain, so every request made through Api is recorded
 * in Requests before it is passed on or answered with a fixed status. Seeding through Job.Put and
 * raw reads through StandIn.Http never appear in Requests, so the expected lists hold only library
 * calls. Each test ends by comparing Requests with an ordered list, so reordering calls inside a
 * test means reordering its expected lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    /// The issue calls through AddApi against the stand-in. Each test also checks the requests sent (method, path, query
    /// without the tokens, content type), since a plain store answers some calls otherwise than the server would.
    /// </summary>
    public class IssueJobs
    {
        /// <summary>
        /// These are the owner and repo of every path. The expected request lines spell them out
        /// literally, so changing these values means changing every expected list.
        /// </summary>
        private const string O = "alice", R = "demo";

        /// <summary>
        /// Added through AddHttpMessageHandler, so it sees each request the typed Api sends and
        /// appends one line to the shared list.
        /// </summary>
        private sealed class Log : DelegatingHandler
        {
            private readonly List<string> _lines;
            /// <summary>
            /// When null, requests go on to StandIn. When set, every request is answered with this
            /// status and a small JSON message and never reaches StandIn.
            /// </summary>
            private readonly HttpStatusCode? _answer;

            public Log(List<string> lines, HttpStatusCode? answer) { _lines = lines; _answer = answer; }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Rebuilds the query from its &-separated pairs, dropping empty pieces and any
                // token, access_token or sudo pair, so credential pairs never reach the recorded
                // line. The remaining pairs keep their order and their encoding.
                var query = string.Join("&", request.RequestUri.Query.TrimStart('?').Split('&')
                    .Where(p => p.Length > 0 && !p.StartsWith("token=") && !p.StartsWith("access_token=") && !p.StartsWith("sudo=")));
                // The line is the method, the path with its leading /api/v1 cut off (the Substring
                // assumes every request goes under that prefix), the filtered query, and then the
                // body's media type. A multipart body adds only the word ;boundary and not the
                // boundary value, so the line is the same on every run. Example: POST
                // /repos/{O}/{R}/issues/1/assets?name=a.bin multipart/form-data;boundary.
                _lines.Add($"{request.Method} {request.RequestUri.AbsolutePath.Substring("/api/v1".Length)}{(query.Length > 0 ? "?" + query : "")}"
                    + (request.Content?.Headers.ContentType is { } type ? " " + type.MediaType + (type.Parameters.Any(p => p.Name == "boundary") ? ";boundary" : "") : ""));
                // The line is written before this choice, so refused requests are still recorded.
                return _answer is HttpStatusCode status
                    ? new HttpResponseMessage(status) { Content = new StringContent("{\"message\":\"refused\"}") }
                    : await base.SendAsync(request, cancellationToken);
            }
        }

        /// <summary>
        /// One fixture per test: a fresh StandIn, the typed IIssueApi built on it, and the request
        /// log. The using in each test disposes it, and with it the StandIn.
        /// </summary>
        private sealed class Job : IDisposable
        {
            public readonly List<string> Requests = new();
            public readonly StandIn StandIn;
            public readonly IIssueApi Api;

            /// <summary>
            /// A null answer lets calls reach StandIn. A status makes every Api call come back with
            /// that status instead.
            /// </summary>
            public Job(HttpStatusCode? answer = null)
            {
                // The factory lambda captures this Job's Requests list, so any Log the builder
                // creates writes into the same list.
                StandIn = new StandIn(builder => builder.AddHttpMessageHandler(() => new Log(Requests, answer)));
                Api = StandIn.Api<IIssueApi>();
            }

            /// <summary>Stores what only a server would make, with a plain PUT.</summary>
            public async Task Put(string path, string json) => (await StandIn.Http.PutAsync(path, new StringContent(json))).EnsureSuccessStatusCode();

            public void Dispose() => StandIn.Dispose();
        }

        [Fact]
        public async Task IssuesAreCreatedReadEditedListedSearchedLockedPinnedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            // The two issues are numbered 1 and 2 in creation order, and every later call
            // addresses them by those numbers.
            Assert.Equal("First", (await api.IssueCreateIssueAsync(O, R, new CreateIssueOption("First", body: "one"))).Created().Title);
            Assert.True((await api.IssueCreateIssueAsync(O, R, new CreateIssueOption("Second"))).IsCreated);
            Assert.Equal("one", (await api.IssueGetIssueAsync(O, R, 1)).Ok().Body);
            // Closing issue 2 only sets its state. It stays in the state=all list below as closed,
            // while issue 1 never got a state and reads as null.
            await api.IssueEditIssueAsync(O, R, 2, new EditIssueOption(state: "closed"));
            var due = new DateTime(2031, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime lets the comparison hold whether the converter hands back a UTC or a
            // local value for the due date.
            Assert.Equal(due, (await api.IssueEditIssueDeadlineAsync(O, R, 2, new EditDeadlineOption(due))).Created().DueDate?.ToUniversalTime());
            // Optional filters are sent in argument order as state=all&created_by=..., as the
            // expected lines show.
            Assert.Equal(new[] { null, "closed" }, (await api.IssueListIssuesAsync(O, R, state: "all", createdBy: "alice")).Ok().Select(i => i.State));
            // Search takes no owner or repo and goes to /repos/issues/search. Its single result,
            // titled Seeded, is not one of the two issues made here.
            Assert.Equal("Seeded", (await api.IssueSearchIssuesAsync(q: "seed", reviewRequested: true)).Ok().Single().Title);
            await api.IssueLockIssueAsync(O, R, 1, new LockIssueOption("spam"));
            // Unlock answers 204, which IsNoContent reports.
            Assert.True((await api.IssueUnlockIssueAsync(O, R, 1)).IsNoContent);
            await api.PinIssueAsync(O, R, 1);
            // The new pin position goes into the path (.../pin/3), and the PATCH carries no body,
            // so its line has no media type.
            await api.MoveIssuePinAsync(O, R, 1, 3);
            await api.UnpinIssueAsync(O, R, 1);
            Assert.True((await api.IssueDeleteAsync(O, R, 2)).IsNoContent);
            // After issue 2 is deleted the unfiltered list holds only issue 1. Its request carries
            // no query at all, showing that unset optional parameters add nothing.
            Assert.Equal("First", (await api.IssueListIssuesAsync(O, R)).Ok().Single().Title);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/issues application/json", "POST /repos/alice/demo/issues application/json",
                "GET /repos/alice/demo/issues/1", "PATCH /repos/alice/demo/issues/2 application/json",
                "POST /repos/alice/demo/issues/2/deadline application/json",
                "GET /repos/alice/demo/issues?state=all&created_by=alice", "GET /repos/issues/search?q=seed&review_requested=true",
                "PUT /repos/alice/demo/issues/1/lock application/json", "DELETE /repos/alice/demo/issues/1/lock",
                "POST /repos/alice/demo/issues/1/pin", "PATCH /repos/alice/demo/issues/1/pin/3", "DELETE /repos/alice/demo/issues/1/pin",
                "DELETE /repos/alice/demo/issues/2", "GET /repos/alice/demo/issues"
            }, job.Requests);
        }

        /// <summary>
        /// Thai culture uses the Buddhist calendar by default, in which 2031 is written as 2574.
        /// The due date only reads back equal if the request body is written with
        /// culture-independent Gregorian formatting.
        /// </summary>
        [Fact]
        public async Task ADeadlineIsSentInTheGregorianCalendarUnderAnyCulture()
        {
            using var job = new Job();
            // CurrentCulture is changed for the rest of this test's flow, so the deadline is
            // serialized under th-TH.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
            var due = new DateTime(2031, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            Assert.Equal(due, (await job.Api.IssueEditIssueDeadlineAsync(O, R, 1, new EditDeadlineOption(due))).Created().DueDate?.ToUniversalTime());
        }

        [Fact]
        public async Task CommentsAreCreatedReadEditedListedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            // Both comments go under issue 1, and later calls reach them as comments 1 and 2.
            Assert.Equal("hello", (await api.IssueCreateCommentAsync(O, R, 1, new CreateIssueCommentOption("hello"))).Created().Body);
            Assert.True((await api.IssueCreateCommentAsync(O, R, 1, new CreateIssueCommentOption("second"))).IsCreated);
            await job.Put("repos/alice/demo/issues/comments/1", "{\"id\":1,\"body\":\"hello\"}"); // the server keeps comments by id per repo too
            // This reads the per-repo copy seeded just above, not the copy in the issue's own
            // list.
            Assert.Equal("hello", (await api.IssueGetCommentAsync(O, R, 1)).Ok().Body);
            // Editing through the repo path changes only that copy, which is why the issue's list
            // below still shows hello for comment 1.
            Assert.Equal("edited", (await api.IssueEditCommentAsync(O, R, 1, new EditIssueCommentOption("edited"))).Ok().Body);
            // The deprecated form addresses the comment under its issue (/issues/1/comments/2), so
            // it edits the copy in the issue's list, turning second into again.
            Assert.Equal("again", (await api.IssueEditCommentDeprecatedAsync(O, R, 1, 2, new EditIssueCommentOption("again"))).Ok().Body);
            var since = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // since is sent in round-trip UTC form with its colons escaped as lower-case %3a,
            // exactly as in the expected line.
            Assert.Equal(new[] { "hello", "again" }, (await api.IssueGetCommentsAsync(O, R, 1, since: since)).Ok().Select(c => c.Body));
            // The repo-wide list holds only the seeded comment 1, now edited, so Single() finds
            // one item. before and limit=5 go out in that order.
            Assert.Equal("edited", (await api.IssueGetRepoCommentsAsync(O, R, before: since, limit: 5)).Ok().Single().Body);
            // The timeline is built by a server from many events, so it is seeded whole as a JSON
            // array before being read back.
            await job.Put("repos/alice/demo/issues/1/timeline", "[{\"id\":1,\"type\":\"comment\",\"body\":\"hello\"}]");
            Assert.Equal("comment", (await api.IssueGetCommentsAndTimelineAsync(O, R, 1, page: 2)).Ok().Single().Type);
            // The repo-path delete removes only the seeded copy, and the deprecated delete removes
            // comment 2 from the issue's list, which leaves hello as the only comment there.
            Assert.True((await api.IssueDeleteCommentAsync(O, R, 1)).IsNoContent);
            Assert.True((await api.IssueDeleteCommentDeprecatedAsync(O, R, 1, 2)).IsNoContent);
            Assert.Equal("hello", (await api.IssueGetCommentsAsync(O, R, 1)).Ok().Single().Body);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/issues/1/comments application/json", "POST /repos/alice/demo/issues/1/comments application/json",
                "GET /repos/alice/demo/issues/comments/1", "PATCH /repos/alice/demo/issues/comments/1 application/json",
                "PATCH /repos/alice/demo/issues/1/comments/2 application/json",
                "GET /repos/alice/demo/issues/1/comments?since=2024-05-06T07%3a08%3a09.0000000Z",
                "GET /repos/alice/demo/issues/comments?before=2024-05-06T07%3a08%3a09.0000000Z&limit=5",
                "GET /repos/alice/demo/issues/1/timeline?page=2",
                "DELETE /repos/alice/demo/issues/comments/1", "DELETE /repos/alice/demo/issues/1/comments/2",
                "GET /repos/alice/demo/issues/1/comments"
            }, job.Requests);
        }

        [Fact]
        public async Task LabelsAreKeptPerRepoAndPutOnIssues()
        {
            using var job = new Job();
            var api = job.Api;
            // CreateLabelOption takes the name, then the colour without a #, then an optional
            // description. The two labels become ids 1 and 2.
            Assert.Equal("bug", (await api.IssueCreateLabelAsync(O, R, new CreateLabelOption("bug", "ee0701"))).Created().Name);
            Assert.True((await api.IssueCreateLabelAsync(O, R, new CreateLabelOption("feature", "0288d1", "new"))).IsCreated);
            Assert.Equal("new", (await api.IssueGetLabelAsync(O, R, 2)).Ok().Description);
            Assert.Equal("00aabb", (await api.IssueEditLabelAsync(O, R, 1, new EditLabelOption(color: "00aabb"))).Ok().Color);
            // With label 2 gone, the list holds only label 1 with its edited colour, and page=1 is
            // the only query pair sent.
            Assert.True((await api.IssueDeleteLabelAsync(O, R, 2)).IsNoContent);
            Assert.Equal("00aabb", (await api.IssueListLabelsAsync(O, R, page: 1)).Ok().Single().Color);

            // The issue-label calls send a list of label ids: add is a POST and replace is a PUT
            // to the same path, while clear is a DELETE with no body.
            await api.IssueAddLabelAsync(O, R, 1, new IssueLabelsOption(new List<long> { 1 }));
            Assert.Equal(1, (await api.IssueGetLabelsAsync(O, R, 1)).Ok().Single().Id);
            // Removing one label puts the label id in the path and sends no body.
            Assert.True((await api.IssueRemoveLabelAsync(O, R, 1, 1)).IsNoContent);
            await api.IssueReplaceLabelsAsync(O, R, 1, new IssueLabelsOption(new List<long> { 1 }));
            Assert.True((await api.IssueClearLabelsAsync(O, R, 1)).IsNoContent);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/labels application/json", "POST /repos/alice/demo/labels application/json",
                "GET /repos/alice/demo/labels/2", "PATCH /repos/alice/demo/labels/1 application/json", "DELETE /repos/alice/demo/labels/2",
                "GET /repos/alice/demo/labels?page=1",
                "POST /repos/alice/demo/issues/1/labels application/json", "GET /repos/alice/demo/issues/1/labels",
                "DELETE /repos/alice/demo/issues/1/labels/1", "PUT /repos/alice/demo/issues/1/labels application/json",
                "DELETE /repos/alice/demo/issues/1/labels"
            }, job.Requests);
        }

        [Fact]
        public async Task MilestonesAreCreatedReadEditedListedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            Assert.Equal("v1", (await api.IssueCreateMilestoneAsync(O, R, new CreateMilestoneOption("v1", "first"))).Created().Title);
            Assert.True((await api.IssueCreateMilestoneAsync(O, R, new CreateMilestoneOption("v2"))).IsCreated);
            // Milestones are addressed by a string id, here 1 and 2 in creation order.
            Assert.Equal("first", (await api.IssueGetMilestoneAsync(O, R, "1")).Ok().Description);
            Assert.Equal("v2.0", (await api.IssueEditMilestoneAsync(O, R, "2", new EditMilestoneOption(title: "v2.0"))).Ok().Title);
            // Both filters are sent as state=all&name=v. The result holds both milestones, the
            // second under its edited title.
            Assert.Equal(new[] { "v1", "v2.0" }, (await api.IssueGetMilestonesListAsync(O, R, state: "all", name: "v")).Ok().Select(m => m.Title));
            Assert.True((await api.IssueDeleteMilestoneAsync(O, R, "1")).IsNoContent);
            // Reading a deleted milestone gives IsNotFound rather than throwing.
            Assert.True((await api.IssueGetMilestoneAsync(O, R, "1")).IsNotFound);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/milestones application/json", "POST /repos/alice/demo/milestones application/json",
                "GET /repos/alice/demo/milestones/1", "PATCH /repos/alice/demo/milestones/2 application/json",
                "GET /repos/alice/demo/milestones?state=all&name=v", "DELETE /repos/alice/demo/milestones/1",
                "GET /repos/alice/demo/milestones/1"
            }, job.Requests);
        }

        [Fact]
        public async Task ReactionsArePostedListedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            Assert.Equal("+1", (await api.IssuePostIssueReactionAsync(O, R, 1, new EditReactionOption("+1"))).Created().Content);
            Assert.Equal("+1", (await api.IssueGetIssueReactionsAsync(O, R, 1, limit: 3)).Ok().Single().Content);
            // The reaction to delete is sent as a JSON body with DELETE, which is why that line
            // carries application/json.
            await api.IssueDeleteIssueReactionAsync(O, R, 1, new EditReactionOption("+1"));
            // Comment reactions live under issues/comments/{id}, with no issue number in the path.
            Assert.Equal("heart", (await api.IssuePostCommentReactionAsync(O, R, 4, new EditReactionOption("heart"))).Created().Content);
            Assert.Equal("heart", (await api.IssueGetCommentReactionsAsync(O, R, 4)).Ok().Single().Content);
            await api.IssueDeleteCommentReactionAsync(O, R, 4, new EditReactionOption("heart"));
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/issues/1/reactions application/json", "GET /repos/alice/demo/issues/1/reactions?limit=3",
                "DELETE /repos/alice/demo/issues/1/reactions application/json",
                "POST /repos/alice/demo/issues/comments/4/reactions application/json", "GET /repos/alice/demo/issues/comments/4/reactions",
                "DELETE /repos/alice/demo/issues/comments/4/reactions application/json"
            }, job.Requests);
        }

        [Fact]
        public async Task AttachmentsAreUploadedReadRenamedListedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            // The same sequence runs once for issue attachments and once for comment attachments.
            // upload is the path under the repo, and kind picks which API methods are called.
            foreach (var (upload, kind) in new[] { ("issues/1/assets", "issue"), ("issues/comments/4/assets", "comment") })
            {
                bool issue = kind == "issue";
                // Three bytes are uploaded, but the size of 3 read back below comes from the
                // seeded record.
                using var file = new MemoryStream(new byte[] { 1, 2, 3 });
                // The two create methods return different response types, so the first is cast to
                // the shared IApiResponse to give the conditional one type to read StatusCode
                // from.
                var created = issue ? (Client.IApiResponse)await api.IssueCreateIssueAttachmentAsync(O, R, 1, file, "a.bin")
                    : await api.IssueCreateIssueCommentAttachmentAsync(O, R, 4, file, "a.bin");
                Assert.Equal(HttpStatusCode.Created, created.StatusCode);
                Assert.Contains("form-data; name=attachment", await job.StandIn.Http.GetStringAsync($"repos/alice/demo/{upload}/1")); // the multipart text as stored
                await job.Put($"repos/alice/demo/{upload}/1", "{\"id\":1,\"name\":\"a.bin\",\"size\":3}"); // the server's record of the upload
                if (issue)
                {
                    Assert.Equal(3, (await api.IssueGetIssueAttachmentAsync(O, R, 1, 1)).Ok().Size);
                    // Editing renames the attachment, and the list that follows confirms the new
                    // name.
                    await api.IssueEditIssueAttachmentAsync(O, R, 1, 1, new EditAttachmentOptions("b.bin"));
                    Assert.Equal("b.bin", (await api.IssueListIssueAttachmentsAsync(O, R, 1)).Ok().Single().Name);
                    Assert.True((await api.IssueDeleteIssueAttachmentAsync(O, R, 1, 1)).IsNoContent);
                }
                else
                {
                    Assert.Equal(3, (await api.IssueGetIssueCommentAttachmentAsync(O, R, 4, 1)).Ok().Size);
                    await api.IssueEditIssueCommentAttachmentAsync(O, R, 4, 1, new EditAttachmentOptions("b.bin"));
                    Assert.Equal("b.bin", (await api.IssueListIssueCommentAttachmentsAsync(O, R, 4)).Ok().Single().Name);
                    Assert.True((await api.IssueDeleteIssueCommentAttachmentAsync(O, R, 4, 1)).IsNoContent);
                }
                // The upload sends the file name as a query pair and a multipart body, and the
                // remaining four calls are identical for both kinds apart from the path.
                string path = "/repos/alice/demo/" + upload;
                Assert.Equal(new[]
                {
                    $"POST {path}?name=a.bin multipart/form-data;boundary", $"GET {path}/1", $"PATCH {path}/1 application/json", $"GET {path}", $"DELETE {path}/1"
                }, job.Requests);
                // Clearing the log lets the second pass be checked against its own five lines.
                job.Requests.Clear();
            }
        }

        [Fact]
        public async Task DependenciesAndBlocksAreAddedListedAndRemoved()
        {
            using var job = new Job();
            var api = job.Api;
            // IssueMeta(index, owner, repo) names issue 2 as the other side. It is sent as the
            // JSON body of every add and remove here.
            var other = new IssueMeta(2, O, R);
            Assert.True((await api.IssueCreateIssueDependenciesAsync(O, R, "1", other)).IsCreated);
            Assert.Equal(1, (await api.IssueListIssueDependenciesAsync(O, R, "1", limit: 2)).Ok().Single().Id);
            // The stored record shows the body as sent, with index, owner and repo in that order,
            // plus the id 1 that the store gave it.
            Assert.Equal("{\"index\":2,\"owner\":\"alice\",\"repo\":\"demo\",\"id\":1}", (await job.StandIn.Http.GetStringAsync("repos/alice/demo/issues/1/dependencies/1")));
            // Remove is a DELETE carrying the same body, hence application/json in its line, and
            // the blocks calls follow the same pattern.
            await api.IssueRemoveIssueDependenciesAsync(O, R, "1", other);
            Assert.True((await api.IssueCreateIssueBlockingAsync(O, R, "1", other)).IsCreated);
            Assert.Single((await api.IssueListBlocksAsync(O, R, "1", page: 1)).Ok());
            await api.IssueRemoveIssueBlockingAsync(O, R, "1", other);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/issues/1/dependencies application/json", "GET /repos/alice/demo/issues/1/dependencies?limit=2",
                "DELETE /repos/alice/demo/issues/1/dependencies application/json",
                "POST /repos/alice/demo/issues/1/blocks application/json", "GET /repos/alice/demo/issues/1/blocks?page=1",
                "DELETE /repos/alice/demo/issues/1/blocks application/json"
            }, job.Requests);
        }

        [Fact]
        public async Task SubscriptionsAreAddedCheckedListedAndDeleted()
        {
            using var job = new Job();
            var api = job.Api;
            // The user to subscribe goes into the path of a PUT that has no body.
            await api.IssueAddSubscriptionAsync(O, R, 1, "bob");
            Assert.Single((await api.IssueSubscriptionsAsync(O, R, 1, limit: 9)).Ok());
            // The check answers a status that a server works out, so it is seeded before it is
            // read.
            await job.Put("repos/alice/demo/issues/1/subscriptions/check", "{\"subscribed\":true,\"ignored\":false}");
            Assert.True((await api.IssueCheckSubscriptionAsync(O, R, 1)).Ok().Subscribed);
            await api.IssueDeleteSubscriptionAsync(O, R, 1, "bob");
            Assert.Equal(new[]
            {
                "PUT /repos/alice/demo/issues/1/subscriptions/bob", "GET /repos/alice/demo/issues/1/subscriptions?limit=9",
                "GET /repos/alice/demo/issues/1/subscriptions/check", "DELETE /repos/alice/demo/issues/1/subscriptions/bob"
            }, job.Requests);
        }

        [Fact]
        public async Task TimesAreAddedListedDeletedAndTheStopwatchRuns()
        {
            using var job = new Job();
            var api = job.Api;
            // Time is counted in seconds, so 3600 is one hour, and the same number reads back from
            // the tracked list filtered by user.
            await api.IssueAddTimeAsync(O, R, 1, new AddTimeOption(3600, userName: "alice"));
            Assert.Equal(3600, (await api.IssueTrackedTimesAsync(O, R, 1, user: "alice")).Ok().Single().Time);
            Assert.True((await api.IssueDeleteTimeAsync(O, R, 1, 1)).IsNoContent);
            // Reset is a DELETE on .../times with no id, while deleting a single entry puts its id
            // in the path.
            await api.IssueResetTimeAsync(O, R, 1);
            await api.IssueStartStopWatchAsync(O, R, 1);
            await api.IssueStopStopWatchAsync(O, R, 1);
            // None of the stopwatch calls send a body. Delete goes to .../stopwatch/delete with
            // DELETE.
            await api.IssueDeleteStopWatchAsync(O, R, 1);
            Assert.Equal(new[]
            {
                "POST /repos/alice/demo/issues/1/times application/json", "GET /repos/alice/demo/issues/1/times?user=alice",
                "DELETE /repos/alice/demo/issues/1/times/1", "DELETE /repos/alice/demo/issues/1/times",
                "POST /repos/alice/demo/issues/1/stopwatch/start", "POST /repos/alice/demo/issues/1/stopwatch/stop",
                "DELETE /repos/alice/demo/issues/1/stopwatch/delete"
            }, job.Requests);
        }

        [Fact]
        public async Task AMissingItemIsNotFoundWithNoTypedResult()
        {
            using var job = new Job();
            // Issue 9 was never made, so the answer is 404. Ok() then gives null and TryOk gives
            // false, and nothing throws.
            var missing = await job.Api.IssueGetIssueAsync(O, R, 9);
            Assert.True(missing.IsNotFound);
            Assert.Null(missing.Ok());
            Assert.False(missing.TryOk(out _));
        }

        [Fact]
        public async Task NullArgumentsAreRefusedBeforeAnythingIsSent()
        {
            using var job = new Job();
            // A null owner, body or file stream throws ArgumentNullException before any request,
            // and the empty log below proves that nothing was sent.
            await Assert.ThrowsAsync<ArgumentNullException>(() => job.Api.IssueGetIssueAsync(null, R, 1));
            await Assert.ThrowsAsync<ArgumentNullException>(() => job.Api.IssueCreateIssueAsync(O, R, null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => job.Api.IssueCreateIssueAttachmentAsync(O, R, 1, null));
            Assert.Empty(job.Requests);
        }

        [Fact]
        public async Task ARefusedBodyIsReadAsUnprocessableWithNoTypedResult()
        {
            // This Job answers every request with 422, so the label is never stored. The response
            // still reads as a flag, and Created() gives null.
            using var job = new Job(HttpStatusCode.UnprocessableEntity);
            var refused = await job.Api.IssueCreateLabelAsync(O, R, new CreateLabelOption("bug", "not a colour"));
            Assert.True(refused.IsUnprocessableContent);
            Assert.Null(refused.Created());
        }
    }
}
