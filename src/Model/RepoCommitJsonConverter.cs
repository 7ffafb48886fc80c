/*
 * Converts RepoCommit to and from a JSON object with six optional members: author, committer,
 * message, tree, url and verification. Read scans only the object's direct members. It reads
 * message and url as strings, hands author, committer, tree and verification to the serializer
 * with the caller's options, and skips unknown members along with anything nested inside them. A
 * member may be absent but not null, both when reading and before writing. Write emits, in a fixed
 * order, only the members whose Option is set, between braces it opens and closes itself.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
#nullable enable

    /// <summary>
    /// RepoCommitJsonConverter
    /// </summary>
    public class RepoCommitJsonConverter : JsonConverter<RepoCommit>
    {
        /// <summary>
        /// Deserializes json to <see cref="RepoCommit"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override RepoCommit? Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token decides both when to stop, at the close token at this
            // same depth, and which member names belong to this object, one level deeper.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must start on StartObject or StartArray, otherwise JsonException is
            // thrown. An array holds no direct member names, so it yields a RepoCommit with
            // nothing set.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every Option stays at default until its member is read, and the IsSet checks after
            // the loop rely on that to tell a missing member from a null one.
            Option<CommitUser?> author = default;
            Option<CommitUser?> committer = default;
            Option<string?> message = default;
            Option<CommitMeta?> tree = default;
            Option<string?> url = default;
            Option<PayloadCommitVerification?> verification = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // With the object at depth 0, its member names sit at depth 1. The fields inside
                // author or tree sit at depth 2 or deeper and are never treated as RepoCommit
                // members.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves onto the value token. The nested Deserialize calls start from
                    // here, and for a skipped member the loop walks through its value token by
                    // token.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "author":
                            // The serializer reads the whole nested object and stops on its
                            // EndObject, which is at depth + 1 and so does not end this loop. A
                            // JSON null returns null despite the ! operator, and the check below
                            // rejects it.
                            author = new Option<CommitUser?>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "committer":
                            committer = new Option<CommitUser?>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "message":
                            // GetString returns null for a JSON null and throws on a non-string
                            // token. If a name repeats, the last value wins.
                            message = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "tree":
                            tree = new Option<CommitMeta?>(JsonSerializer.Deserialize<CommitMeta>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "url":
                            url = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "verification":
                            verification = new Option<PayloadCommitVerification?>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // For {"author":null}, author is set but holds null, so this throws. If author is
            // missing entirely, the check passes and author stays unset.
            if (author.IsSet && author.Value == null)
                throw new ArgumentNullException(nameof(author), "Property is not nullable for class RepoCommit.");

            if (committer.IsSet && committer.Value == null)
                throw new ArgumentNullException(nameof(committer), "Property is not nullable for class RepoCommit.");

            if (message.IsSet && message.Value == null)
                throw new ArgumentNullException(nameof(message), "Property is not nullable for class RepoCommit.");

            if (tree.IsSet && tree.Value == null)
                throw new ArgumentNullException(nameof(tree), "Property is not nullable for class RepoCommit.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class RepoCommit.");

            if (verification.IsSet && verification.Value == null)
                throw new ArgumentNullException(nameof(verification), "Property is not nullable for class RepoCommit.");

            // The Options are passed rather than bare values, so the RepoCommit keeps whether each
            // member appeared in the JSON.
            return new RepoCommit(author, committer, message, tree, url, verification);
        }

        /// <summary>
        /// Serializes a <see cref="RepoCommit"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCommit"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, RepoCommit repoCommit, JsonSerializerOptions jsonSerializerOptions)
        {
            // The braces are written here. WriteProperties emits only name/value pairs, so on its
            // own it needs an object already open on the writer.
            writer.WriteStartObject();

            WriteProperties(writer, repoCommit, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="RepoCommit"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCommit"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, RepoCommit repoCommit, JsonSerializerOptions jsonSerializerOptions)
        {
            // All six checks run before any pair is written. A property assigned null through its
            // setter counts as set, so it throws here instead of being written as null.
            if (repoCommit.AuthorOption.IsSet && repoCommit.Author == null)
                throw new ArgumentNullException(nameof(repoCommit.Author), "Property is required for class RepoCommit.");

            if (repoCommit.CommitterOption.IsSet && repoCommit.Committer == null)
                throw new ArgumentNullException(nameof(repoCommit.Committer), "Property is required for class RepoCommit.");

            if (repoCommit.MessageOption.IsSet && repoCommit.Message == null)
                throw new ArgumentNullException(nameof(repoCommit.Message), "Property is required for class RepoCommit.");

            if (repoCommit.TreeOption.IsSet && repoCommit.Tree == null)
                throw new ArgumentNullException(nameof(repoCommit.Tree), "Property is required for class RepoCommit.");

            if (repoCommit.UrlOption.IsSet && repoCommit.Url == null)
                throw new ArgumentNullException(nameof(repoCommit.Url), "Property is required for class RepoCommit.");

            if (repoCommit.VerificationOption.IsSet && repoCommit.Verification == null)
                throw new ArgumentNullException(nameof(repoCommit.Verification), "Property is required for class RepoCommit.");

            // Unset members are skipped, not written as null. The output order is fixed as author,
            // committer, message, tree, url, verification, whatever order the input JSON had.
            if (repoCommit.AuthorOption.IsSet)
            {
                writer.WritePropertyName("author");
                JsonSerializer.Serialize(writer, repoCommit.Author, jsonSerializerOptions);
            }
            if (repoCommit.CommitterOption.IsSet)
            {
                writer.WritePropertyName("committer");
                JsonSerializer.Serialize(writer, repoCommit.Committer, jsonSerializerOptions);
            }
            // The string members are written directly, while the object members go through the
            // serializer with the caller's options.
            if (repoCommit.MessageOption.IsSet)
                writer.WriteString("message", repoCommit.Message);

            if (repoCommit.TreeOption.IsSet)
            {
                writer.WritePropertyName("tree");
                JsonSerializer.Serialize(writer, repoCommit.Tree, jsonSerializerOptions);
            }
            if (repoCommit.UrlOption.IsSet)
                writer.WriteString("url", repoCommit.Url);

            if (repoCommit.VerificationOption.IsSet)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, repoCommit.Verification, jsonSerializerOptions);
            }
        }
    }
}
