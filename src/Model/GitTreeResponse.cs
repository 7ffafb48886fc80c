/*
 * Models a git tree response as six optional fields and converts it to and from JSON. Each field
 * lives in an Option wrapper, so a field absent from the JSON can be told apart from one that was
 * present. The converter's Read collects the direct members of the object into local options,
 * rejects explicit nulls, and passes the options to the JSON constructor. Write emits only the
 * fields whose option is set, in a fixed order, so absent fields stay absent when the object is
 * written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// GitTreeResponse returns a git tree
    /// </summary>
    public partial class GitTreeResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GitTreeResponse" /> class.
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="sha">sha</param>
        /// <param name="totalCount">totalCount</param>
        /// <param name="tree">tree</param>
        /// <param name="truncated">truncated</param>
        /// <param name="url">url</param>
        [JsonConstructor]
        public GitTreeResponse(Client.Option<long?> page = default, Client.Option<string> sha = default, Client.Option<long?> totalCount = default, Client.Option<List<GitEntry>> tree = default, Client.Option<bool?> truncated = default, Client.Option<string> url = default)
        {
            // Each parameter defaults to an unset option, so a field the caller omits stays unset
            // and is later skipped by WriteProperties.
            PageOption = page;
            ShaOption = sha;
            TotalCountOption = totalCount;
            TreeOption = tree;
            TruncatedOption = truncated;
            UrlOption = url;
        }

        /// <summary>
        /// Used to track the state of Page
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> PageOption { get; private set; }

        /// <summary>
        /// Gets or Sets Page
        /// </summary>
        [JsonPropertyName("page")]
        public long? Page { get { return this.PageOption; } set { this.PageOption = new(value); } }

        /// <summary>
        /// Used to track the state of Sha
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> ShaOption { get; private set; }

        /// <summary>
        /// Gets or Sets Sha
        /// </summary>
        [JsonPropertyName("sha")]
        public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

        /// <summary>
        /// Used to track the state of TotalCount
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> TotalCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets TotalCount
        /// </summary>
        [JsonPropertyName("total_count")]
        public long? TotalCount { get { return this.TotalCountOption; } set { this.TotalCountOption = new(value); } }

        /// <summary>
        /// Used to track the state of Tree
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<GitEntry>> TreeOption { get; private set; }

        /// <summary>
        /// Gets or Sets Tree
        /// </summary>
        [JsonPropertyName("tree")]
        public List<GitEntry> Tree { get { return this.TreeOption; } set { this.TreeOption = new(value); } }

        /// <summary>
        /// Used to track the state of Truncated
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> TruncatedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Truncated
        /// </summary>
        [JsonPropertyName("truncated")]
        public bool? Truncated { get { return this.TruncatedOption; } set { this.TruncatedOption = new(value); } }

        /// <summary>
        /// Used to track the state of Url
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> UrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets Url
        /// </summary>
        [JsonPropertyName("url")]
        public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Null properties append nothing after their label, and Tree prints through
            // List.ToString, which gives the list's type name rather than its entries.
            StringBuilder sb = new StringBuilder();
            sb.Append("class GitTreeResponse {\n");
            sb.Append("  Page: ").Append(Page).Append("\n");
            sb.Append("  Sha: ").Append(Sha).Append("\n");
            sb.Append("  TotalCount: ").Append(TotalCount).Append("\n");
            sb.Append("  Tree: ").Append(Tree).Append("\n");
            sb.Append("  Truncated: ").Append(Truncated).Append("\n");
            sb.Append("  Url: ").Append(Url).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No property has a data annotation rule, so validation always yields an empty result.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="GitTreeResponse" />
    /// </summary>
    public class GitTreeResponseJsonConverter : JsonConverter<GitTreeResponse>
    {
        /// <inheritdoc />
        public override GitTreeResponse Read(ref Utf8JsonReader utf8JsonReader, System.Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token marks this object's own level: its closing token has
            // the same depth, and its direct property names sit exactly one level deeper.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array start is accepted; any other starting token, such as a bare
            // string, is rejected.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // All six start unset, so a member missing from the JSON leaves its field unset in the
            // result.
            Option<long?> page = default;
            Option<string> sha = default;
            Option<long?> totalCount = default;
            Option<List<GitEntry>> tree = default;
            Option<bool?> truncated = default;
            Option<string> url = default;

            // Each pass handles one token; tokens inside nested values are also visited but fail
            // the depth test below and are ignored.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Matching only names one level deeper skips names inside nested values. For a
                // top-level array, member names sit at least two levels deeper, so nothing matches
                // and every field stays unset.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves onto the value token, which the switch below reads.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "page":
                            // A JSON null becomes a set option holding null, which the check after
                            // the loop rejects. A non-integer or out-of-range number makes
                            // GetInt64 throw.
                            page = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "sha":
                            // GetString returns null for a JSON null, which the later check
                            // rejects; a non-string token makes it throw.
                            sha = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "total_count":
                            totalCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "tree":
                            // The serializer consumes the whole array and leaves the reader on its
                            // closing bracket, so the outer loop resumes after it.
                            tree = new Option<List<GitEntry>>(JsonSerializer.Deserialize<List<GitEntry>>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "truncated":
                            truncated = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "url":
                            url = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown members are skipped; if their value is an object or array, its
                        // tokens are passed over by the depth test.
                        default:
                            break;
                    }
                }
            }

            // A member present with null is an error; one missing from the JSON is not. For
            // example, {"page":null} throws here, while {} yields a response with page unset.
            if (page.IsSet)
                if (page.Value == null)
                    throw new ArgumentNullException(nameof(page), "Property is not nullable for class GitTreeResponse.");

            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha), "Property is not nullable for class GitTreeResponse.");

            if (totalCount.IsSet)
                if (totalCount.Value == null)
                    throw new ArgumentNullException(nameof(totalCount), "Property is not nullable for class GitTreeResponse.");

            if (tree.IsSet && tree.Value == null)
                throw new ArgumentNullException(nameof(tree), "Property is not nullable for class GitTreeResponse.");

            if (truncated.IsSet)
                if (truncated.Value == null)
                    throw new ArgumentNullException(nameof(truncated), "Property is not nullable for class GitTreeResponse.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class GitTreeResponse.");

            // Set options pass through unchanged, so the new instance keeps the same
            // present-or-absent state for each field.
            return new GitTreeResponse(page, sha, totalCount, tree, truncated, url);
        }

        /// <inheritdoc />
        public override void Write(Utf8JsonWriter writer, GitTreeResponse gitTreeResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // The enclosing braces are written here so that WriteProperties can also add these
            // fields to an object that another writer has opened.
            writer.WriteStartObject();

            WriteProperties(writer, gitTreeResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="GitTreeResponse" />
        /// </summary>
        public void WriteProperties(Utf8JsonWriter writer, GitTreeResponse gitTreeResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // These checks come before any property is written, so a null Sha, Tree or Url that is
            // marked as set fails without a partial property list.
            if (gitTreeResponse.ShaOption.IsSet && gitTreeResponse.Sha == null)
                throw new ArgumentNullException(nameof(gitTreeResponse.Sha), "Property is required for class GitTreeResponse.");

            if (gitTreeResponse.TreeOption.IsSet && gitTreeResponse.Tree == null)
                throw new ArgumentNullException(nameof(gitTreeResponse.Tree), "Property is required for class GitTreeResponse.");

            if (gitTreeResponse.UrlOption.IsSet && gitTreeResponse.Url == null)
                throw new ArgumentNullException(nameof(gitTreeResponse.Url), "Property is required for class GitTreeResponse.");

            // Value!.Value unwraps the nullable, so a page that is set but null fails here instead
            // of being written as a JSON null.
            if (gitTreeResponse.PageOption.IsSet)
                writer.WriteNumber("page", gitTreeResponse.PageOption.Value!.Value);

            if (gitTreeResponse.ShaOption.IsSet)
                writer.WriteString("sha", gitTreeResponse.Sha);

            if (gitTreeResponse.TotalCountOption.IsSet)
                writer.WriteNumber("total_count", gitTreeResponse.TotalCountOption.Value!.Value);

            // The tree is written through the serializer with the same options, so any converters
            // registered for the entries apply to each element.
            if (gitTreeResponse.TreeOption.IsSet)
            {
                writer.WritePropertyName("tree");
                JsonSerializer.Serialize(writer, gitTreeResponse.Tree, jsonSerializerOptions);
            }
            // The same unwrapping holds for truncated: it is written as true or false, never as
            // null.
            if (gitTreeResponse.TruncatedOption.IsSet)
                writer.WriteBoolean("truncated", gitTreeResponse.TruncatedOption.Value!.Value);

            // Properties go out in the order page, sha, total_count, tree, truncated, url, and
            // unset ones are left out entirely.
            if (gitTreeResponse.UrlOption.IsSet)
                writer.WriteString("url", gitTreeResponse.Url);
        }
    }
}
