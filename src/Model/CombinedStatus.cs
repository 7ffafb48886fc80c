/*
 * Holds a combined status record with commit_url, repository, sha, state, a list of CommitStatus
 * items, total_count and url, and converts it to and from JSON. Every field is optional and kept
 * in an Option whose IsSet flag records whether it was supplied, while the public properties read
 * through that Option and replace it on assignment. CombinedStatusJsonConverter reads an object
 * key by key into local Options, rejects any key given an explicit JSON null, and builds the model
 * from those Options so absent keys stay absent. Writing checks that no set field holds null
 * before emitting anything, then writes only the set fields. With no required field, an empty JSON
 * object reads into a model with every field unset and writes back as {}.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// CombinedStatus holds the combined state of several statuses for a single commit
    /// </summary>
    public class CombinedStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CombinedStatus" /> class.
        /// </summary>
        /// <param name="commitUrl">commitUrl.</param>
        /// <param name="repository">repository.</param>
        /// <param name="sha">sha.</param>
        /// <param name="state">state.</param>
        /// <param name="statuses">statuses.</param>
        /// <param name="totalCount">totalCount.</param>
        /// <param name="url">url.</param>
        public CombinedStatus(Option<string?> commitUrl = default, Option<Repository?> repository = default, Option<string?> sha = default, Option<string?> state = default, Option<List<CommitStatus>?> statuses = default, Option<long?> totalCount = default, Option<string?> url = default)
        {
            // The Options are kept as given, so a caller building the model by hand controls which
            // keys WriteProperties will emit by choosing which Options to pass.
            CommitUrlOption = commitUrl;
            RepositoryOption = repository;
            ShaOption = sha;
            StateOption = state;
            StatusesOption = statuses;
            TotalCountOption = totalCount;
            UrlOption = url;
        }
        
        /// <summary>
        /// Used to track the state of CommitUrl
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> CommitUrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets CommitUrl
        /// </summary>
        [JsonPropertyName("commit_url")]
        public string? CommitUrl { get { return this.CommitUrlOption; } set { this.CommitUrlOption = new(value); } }

        /// <summary>
        /// Used to track the state of Repository
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<Repository?> RepositoryOption { get; private set; }

        /// <summary>
        /// Gets or Sets Repository
        /// </summary>
        [JsonPropertyName("repository")]
        public Repository? Repository { get { return this.RepositoryOption; } set { this.RepositoryOption = new(value); } }

        /// <summary>
        /// Used to track the state of Sha
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> ShaOption { get; private set; }

        /// <summary>
        /// Gets or Sets Sha
        /// </summary>
        [JsonPropertyName("sha")]
        public string? Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

        /// <summary>
        /// Used to track the state of State
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> StateOption { get; private set; }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [JsonPropertyName("state")]
        public string? State { get { return this.StateOption; } set { this.StateOption = new(value); } }

        /// <summary>
        /// Used to track the state of Statuses
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<List<CommitStatus>?> StatusesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Statuses
        /// </summary>
        [JsonPropertyName("statuses")]
        public List<CommitStatus>? Statuses { get { return this.StatusesOption; } set { this.StatusesOption = new(value); } }

        /// <summary>
        /// Used to track the state of TotalCount
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<long?> TotalCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets TotalCount
        /// </summary>
        [JsonPropertyName("total_count")]
        public long? TotalCount { get { return this.TotalCountOption; } set { this.TotalCountOption = new(value); } }

        /// <summary>
        /// Used to track the state of Url
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> UrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets Url
        /// </summary>
        [JsonPropertyName("url")]
        public string? Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }
    }

    /// <summary>
    /// A Json converter for type <see cref="CombinedStatus" />
    /// </summary>
    public class CombinedStatusJsonConverter : JsonConverter<CombinedStatus>
    {
        /// <summary>
        /// Deserializes json to <see cref="CombinedStatus" />
        /// </summary>
        public override CombinedStatus Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Property names of this object lie one level below this depth; for a status read at
            // depth 0 its own keys are at depth 1, while keys inside repository or inside each
            // statuses entry are deeper.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The converter may start on the opening brace or on a property name; anything else,
            // such as a JSON null in place of the object, throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // All locals begin unset and none is required, so any subset of the keys, including
            // none at all, is accepted.
            Option<string?> commitUrl = default;
            Option<Repository?> repository = default;
            Option<string?> sha = default;
            Option<string?> state = default;
            Option<List<CommitStatus>?> statuses = default;
            Option<long?> totalCount = default;
            Option<string?> url = default;

            while (utf8JsonReader.Read())
            {
                // Stops at the closing brace whose depth equals the starting depth, not at the end
                // of a nested repository object or a statuses entry.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Keys nested inside repository or statuses fail this depth test, and the loop
                // steps over them token by token.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the key to its value so each case reads the value token.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "commit_url":
                            // GetString returns null for a JSON null, which the checks after the
                            // loop turn into ArgumentNullException; a non-string token makes
                            // GetString throw InvalidOperationException.
                            commitUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "repository":
                            // Deserialize reads the whole nested object with the same options, so
                            // a converter registered for Repository applies, and leaves the reader
                            // on the object's last token.
                            repository = new Option<Repository?>(JsonSerializer.Deserialize<Repository?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "sha":
                            sha = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "state":
                            state = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "statuses":
                            // Each CommitStatus element is deserialized through the same options,
                            // and the reader ends on the array's closing bracket so the loop
                            // resumes at the next key.
                            statuses = new Option<List<CommitStatus>?>(JsonSerializer.Deserialize<List<CommitStatus>?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "total_count":
                            // A JSON null becomes a set Option with no value; otherwise GetInt64
                            // reads the number and throws when it is not an integer that fits in a
                            // long, such as 3.5 or a quoted string.
                            totalCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "url":
                            url = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Unrecognised keys are ignored, so extra fields in the input do not cause
                        // a failure.
                        default:
                            break;
                    }
                }
            }

            // These checks run only after the whole object is read, so a null is reported wherever
            // its key appeared, and a key given twice is judged by its last value.
            if (commitUrl.IsSet && commitUrl.Value == null)
                throw new ArgumentNullException(nameof(commitUrl), "Property is not nullable for class CombinedStatus.");

            if (repository.IsSet && repository.Value == null)
                throw new ArgumentNullException(nameof(repository), "Property is not nullable for class CombinedStatus.");

            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha), "Property is not nullable for class CombinedStatus.");

            if (state.IsSet && state.Value == null)
                throw new ArgumentNullException(nameof(state), "Property is not nullable for class CombinedStatus.");

            if (statuses.IsSet && statuses.Value == null)
                throw new ArgumentNullException(nameof(statuses), "Property is not nullable for class CombinedStatus.");

            // total_count is a nullable long, so a set-but-null value is detected with HasValue
            // rather than a null comparison.
            if (totalCount.IsSet && !totalCount.Value.HasValue)
                throw new ArgumentNullException(nameof(totalCount), "Property is not nullable for class CombinedStatus.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class CombinedStatus.");

            // The Options pass through unchanged, so a later Write emits exactly the keys that
            // were present in the input.
            return new CombinedStatus(commitUrl, repository, sha, state, statuses, totalCount, url);
        }

        /// <summary>
        /// Serializes a <see cref="CombinedStatus" />
        /// </summary>
        public override void Write(Utf8JsonWriter writer, CombinedStatus combinedStatus, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write adds the braces around the properties; WriteProperties alone appends the same
            // keys into an object the caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, combinedStatus, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="CombinedStatus" />
        /// </summary>
        public void WriteProperties(Utf8JsonWriter writer, CombinedStatus combinedStatus, JsonSerializerOptions jsonSerializerOptions)
        {
            // Every set field is checked for null before any output, so a set-but-null field
            // throws ArgumentNullException without leaving a partial set of properties in the
            // writer.
            if (combinedStatus.CommitUrlOption.IsSet && combinedStatus.CommitUrl == null)
                throw new ArgumentNullException(nameof(combinedStatus.CommitUrl), "Property is required for class CombinedStatus.");

            if (combinedStatus.RepositoryOption.IsSet && combinedStatus.Repository == null)
                throw new ArgumentNullException(nameof(combinedStatus.Repository), "Property is required for class CombinedStatus.");

            if (combinedStatus.ShaOption.IsSet && combinedStatus.Sha == null)
                throw new ArgumentNullException(nameof(combinedStatus.Sha), "Property is required for class CombinedStatus.");

            if (combinedStatus.StateOption.IsSet && combinedStatus.State == null)
                throw new ArgumentNullException(nameof(combinedStatus.State), "Property is required for class CombinedStatus.");

            if (combinedStatus.StatusesOption.IsSet && combinedStatus.Statuses == null)
                throw new ArgumentNullException(nameof(combinedStatus.Statuses), "Property is required for class CombinedStatus.");

            if (combinedStatus.UrlOption.IsSet && combinedStatus.Url == null)
                throw new ArgumentNullException(nameof(combinedStatus.Url), "Property is required for class CombinedStatus.");

            // Fields are emitted only when set, in the order commit_url, repository, sha, state,
            // statuses, total_count, url, which need not match the order the keys were read in.
            if (combinedStatus.CommitUrlOption.IsSet)
                writer.WriteString("commit_url", combinedStatus.CommitUrl);

            if (combinedStatus.RepositoryOption.IsSet)
            {
                writer.WritePropertyName("repository");
                // Serializing with the caller's options lets a converter registered for Repository
                // write the nested object.
                JsonSerializer.Serialize(writer, combinedStatus.Repository, jsonSerializerOptions);
            }
            if (combinedStatus.ShaOption.IsSet)
                writer.WriteString("sha", combinedStatus.Sha);

            if (combinedStatus.StateOption.IsSet)
                writer.WriteString("state", combinedStatus.State);

            if (combinedStatus.StatusesOption.IsSet)
            {
                writer.WritePropertyName("statuses");
                // The list is written as a JSON array, each CommitStatus serialized through the
                // same options.
                JsonSerializer.Serialize(writer, combinedStatus.Statuses, jsonSerializerOptions);
            }
            if (combinedStatus.TotalCountOption.IsSet)
                writer.WriteNumber("total_count", combinedStatus.TotalCountOption.Value!.Value);

            if (combinedStatus.UrlOption.IsSet)
                writer.WriteString("url", combinedStatus.Url);
        }
    }
}
