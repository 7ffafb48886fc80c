/*
 * Runs a small end-to-end client against the server. It builds a dependency-injection container
 * with the API HTTP clients pointed at the base URL from the first argument. It registers the
 * token from the second argument as API-key tokens and as a basic token, with a rate-limit
 * provider per token type. It then resolves the repository and issue clients, creates a
 * repository, adds two issues to it and lists the issues, printing each result.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Api;
using Mivaza.Net.Client;
using Mivaza.Net.Extensions;
using Mivaza.Net.Model;

// Usage: dotnet run --project example -- <base url, e.g. http://127.0.0.1:5080/api/v1> <token>
public static class Program
{
    public static async Task Main(string[] args)
    {
        // Both arguments are required; with fewer than two, indexing throws
        // IndexOutOfRangeException before the container is built.
        string token = args[1];
        ServiceCollection services = new ServiceCollection();
        services.AddApi(options =>
        {
            options.AddApiHttpClients(client => client.BaseAddress = new Uri(args[0]));
            // The same token is placed under three different API-key headers, and the
            // Authorization entry gets the "token " prefix.
            options.AddTokens(new[]
            {
                new ApiKeyToken(token, ClientUtils.ApiKeyHeader.Authorization, "token "),
                new ApiKeyToken(token, ClientUtils.ApiKeyHeader.token),
                new ApiKeyToken(token, ClientUtils.ApiKeyHeader.access_token),
                new ApiKeyToken(string.Empty, ClientUtils.ApiKeyHeader.Sudo),
                new ApiKeyToken(string.Empty, ClientUtils.ApiKeyHeader.sudo),
                new ApiKeyToken(string.Empty, ClientUtils.ApiKeyHeader.X_MIVAZA_OTP)
            });
            options.AddTokens(new BasicToken(token, string.Empty));
            // Each token type registered above gets its own RateLimitProvider, so ApiKeyToken and
            // BasicToken need one registration each.
            options.UseProvider<RateLimitProvider<ApiKeyToken>, ApiKeyToken>();
            options.UseProvider<RateLimitProvider<BasicToken>, BasicToken>();
        });
        using ServiceProvider provider = services.BuildServiceProvider();

        IRepositoryApi repositoryApi = provider.GetRequiredService<IRepositoryApi>();
        IIssueApi issueApi = provider.GetRequiredService<IIssueApi>();

        Repository repository = (await repositoryApi.CreateCurrentUserRepoAsync(new CreateRepoOption("example", description: "made by the example"))).Created();
        Console.WriteLine($"Repository {repository.Id}: {repository.Name}");

        // If Owner or its Login is null, "me" is used as the owner path segment for the issue
        // calls below.
        string owner = repository.Owner?.Login ?? "me";
        foreach (string title in new[] { "First issue", "Second issue" })
        {
            // Issues are created one at a time, each awaited before the next, so the two titles
            // are sent in array order.
            Issue issue = (await issueApi.IssueCreateIssueAsync(owner, repository.Name, new CreateIssueOption(title, body: "made by the example"))).Created();
            Console.WriteLine($"Created issue {issue.Id}: {issue.Title}");
        }

        foreach (Issue issue in (await issueApi.IssueListIssuesAsync(owner, repository.Name)).Ok())
            Console.WriteLine($"Listed issue {issue.Id}: {issue.Title}");
    }
}
