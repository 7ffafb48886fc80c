/*
 * Hands out tokens through bounded channels that fill only when a token raises
 * TokenBecameAvailable, so GetAsync waits until a suitable token is free. The constructor starts
 * every token's timer and creates one channel per distinct API-key header, or one shared channel
 * for other token types. It then wires each token's event to the channel it belongs to. A token
 * read by GetAsync leaves its channel and comes back only when it raises the event again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

#nullable enable

namespace Mivaza.Net.Client;

/// <summary>
/// Provides tokens, each one becoming available again once its timeout has passed.
/// </summary>
public class RateLimitProvider<TTokenBase> : TokenProvider<TTokenBase>
    where TTokenBase : TokenBase
{
    /// <summary>
    /// Keyed by the header string from ClientUtils.ApiKeyHeaderToString with the default
    /// case-sensitive comparer, so GetAsync must pass the key in exactly that form.
    /// </summary>
    internal Dictionary<string, Channel<TTokenBase>> AvailableTokens { get; } = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="RateLimitProvider{TTokenBase}"/> class.
    /// </summary>
    /// <param name="container">The container.</param>
    public RateLimitProvider(TokenContainer<TTokenBase> container)
        : base(container.Tokens)
    {
        foreach (TTokenBase token in _tokens)
        {
            // A token with no Timeout of its own gets 40 milliseconds.
            token.StartTimer(token.Timeout ?? TimeSpan.FromMilliseconds(40));
        }

        if (container is TokenContainer<ApiKeyToken> apiKeyContainer)
        {
            string[] headers = apiKeyContainer.Tokens.Select(t => ClientUtils.ApiKeyHeaderToString(t.Header)).Distinct().ToArray();
            for (int i = 0; i < headers.Length; i++)
            {
                string header = headers[i];
                // Capacity equals the number of tokens sharing the header; for example, two tokens
                // on one header and one on another give channels of capacity 2 and 1. With
                // DropWrite, a write into a full channel is discarded instead of waiting.
                AvailableTokens.Add(
                    header,
                    Channel.CreateBounded<TTokenBase>(
                        new BoundedChannelOptions(apiKeyContainer.Tokens.Count(t => ClientUtils.ApiKeyHeaderToString(t.Header).Equals(header))) { FullMode = BoundedChannelFullMode.DropWrite }
                    )
                );
            }
        }
        else
        {
            // Tokens that are not API-key tokens share one channel keyed by string.Empty, sized to
            // hold all of them.
            AvailableTokens.Add(
                string.Empty,
                Channel.CreateBounded<TTokenBase>(
                    new BoundedChannelOptions(_tokens.Length) { FullMode = BoundedChannelFullMode.DropWrite }
                )
            );
        }

        foreach (var availableToken in AvailableTokens)
        {
            foreach (TTokenBase token in _tokens)
            {
                // An API-key token feeds only its own header's channel; any other token feeds
                // every channel, which in that case is the single shared one.
                if (token is ApiKeyToken apiKeyToken)
                {
                    if (ClientUtils.ApiKeyHeaderToString(apiKeyToken.Header) == availableToken.Key)
                    {
                        token.TokenBecameAvailable += (object sender) => availableToken.Value.Writer.TryWrite((TTokenBase)sender);
                    }
                }
                else
                {
                    token.TokenBecameAvailable += (object sender) => availableToken.Value.Writer.TryWrite((TTokenBase)sender);
                }
            }
        }
    }

    internal override async ValueTask<TTokenBase> GetAsync(string header = "", CancellationToken cancellation = default)
    {
        // An unknown header throws at once instead of waiting.
        if (!AvailableTokens.TryGetValue(header, out var items))
        {
            throw new KeyNotFoundException($"Could not locate a token for header '{header}'.");
        }

        // Waits until a token is written to the channel; if cancellation fires first, ReadAsync
        // throws OperationCanceledException.
        return await items.Reader.ReadAsync(cancellation).ConfigureAwait(false);
    }
}
