using System.Text.Json;

#nullable enable

namespace Mivaza.Net.Client;

/// <summary>
/// Provides JsonSerializerOptions.
/// </summary>
public class JsonSerializerOptionsProvider
{
    /// <summary>
    /// The <see cref="JsonSerializerOptions"/>.
    /// </summary>
    public JsonSerializerOptions Options { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="JsonSerializerOptionsProvider"/> class.
    /// </summary>
    /// <param name="options">The options.</param>
    public JsonSerializerOptionsProvider(JsonSerializerOptions options)
    {
        // The same instance is handed to every API response, and System.Text.Json rejects changes
        // to options once they have been used.
        Options = options;
    }
}
