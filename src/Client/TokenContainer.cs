#nullable enable

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Mivaza.Net.Client;

/// <summary>
/// Provides a container of previously created tokens.
/// </summary>
public sealed class TokenContainer<TTokenBase>
    where TTokenBase : TokenBase
{
    /// <summary>
    /// The tokens, in the order given.
    /// </summary>
    public List<TTokenBase> Tokens { get; } = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="TokenContainer{TTokenBase}"/> class.
    /// </summary>
    public TokenContainer()
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="TokenContainer{TTokenBase}"/> class.
    /// </summary>
    /// <param name="tokens">The tokens.</param>
    public TokenContainer(IEnumerable<TTokenBase> tokens)
    {
        // The sequence is copied once, in enumeration order. Later changes to the source are not
        // seen.
        Tokens = tokens.ToList();
    }
}
