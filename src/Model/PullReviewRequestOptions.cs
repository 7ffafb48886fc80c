/*
 * Models the request body for adding or removing pull review requests. It holds reviewer names and
 * team reviewer names as two string lists, each wrapped in a Client.Option so an omitted list can
 * be told apart from a given one. The converter reads only the reviewers and team_reviewers
 * members and rejects either one sent as JSON null. It writes back only the lists that are set,
 * each through the serializer with the caller's options. Assigning either property through its
 * setter marks it set, even when the value is null, and Write then throws for it.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// PullReviewRequestOptions are options to add or remove pull review requests
    /// </summary>
    public partial class PullReviewRequestOptions : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PullReviewRequestOptions" /> class.
        /// </summary>
        /// <param name="reviewers">reviewers</param>
        /// <param name="teamReviewers">teamReviewers</param>
        [JsonConstructor]
        public PullReviewRequestOptions(Client.Option<List<string>> reviewers = default, Client.Option<List<string>> teamReviewers = default)
        {
            // Options are stored as passed, so a list left at its default stays unset and the
            // converter's Write omits it. An empty list passed in a set Option is still written,
            // as [].
            ReviewersOption = reviewers;
            TeamReviewersOption = teamReviewers;
        }

        /// <summary>
        /// Used to track the state of Reviewers
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> ReviewersOption { get; private set; }

        /// <summary>
        /// Gets or Sets Reviewers
        /// </summary>
        [JsonPropertyName("reviewers")]
        public List<string> Reviewers { get { return this.ReviewersOption; } set { this.ReviewersOption = new(value); } }

        /// <summary>
        /// Used to track the state of TeamReviewers
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> TeamReviewersOption { get; private set; }

        /// <summary>
        /// Gets or Sets TeamReviewers
        /// </summary>
        [JsonPropertyName("team_reviewers")]
        public List<string> TeamReviewers { get { return this.TeamReviewersOption; } set { this.TeamReviewersOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each list is appended through Append(object), so the line shows the list's ToString
            // result rather than its items. An unset or null list leaves the value empty.
            StringBuilder sb = new StringBuilder();
            sb.Append("class PullReviewRequestOptions {\n");
            sb.Append("  Reviewers: ").Append(Reviewers).Append("\n");
            sb.Append("  TeamReviewers: ").Append(TeamReviewers).Append("\n");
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
            // Yields no results, so no list contents or counts are ever checked here.
            yield break;
        }
    }

    /// <summary>
    /// Converter that maps the reviewers and team_reviewers JSON arrays onto the Option-backed list
    /// properties.
    /// </summary>
    public class PullReviewRequestOptionsJsonConverter : JsonConverter<PullReviewRequestOptions>
    {
        /// <summary>
        /// Returns a PullReviewRequestOptions from Json.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="JsonException"></exception>
        public override PullReviewRequestOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Same depth bookkeeping as the PullReviewComment reader: for a top-level object at
            // depth 0, only property names at depth 1 are handled, and the loop ends at the
            // EndObject back at depth 0.
            int currentDepth = utf8JsonReader.CurrentDepth;
            
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;
            
            Client.Option<List<string?>> reviewers = default;
            Client.Option<List<string?>> teamReviewers = default;
            
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;
                
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves onto the value. The list deserialization below then consumes the whole
                    // array, so the loop resumes after it.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "reviewers":
                            // The serializer builds the list with the given options. A JSON null
                            // gives a null list, which is rejected after the loop. Null entries
                            // inside the array are kept, so ["a", null] yields a two-item list.
                            reviewers = new Client.Option<List<string?>>(JsonSerializer.Deserialize<List<string?>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "team_reviewers":
                            teamReviewers = new Client.Option<List<string?>>(JsonSerializer.Deserialize<List<string?>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }


            // A list present as null throws ArgumentNullException. An absent list stays unset, and
            // an empty array stays a set, empty list.
            if (reviewers.IsSet && reviewers.Value == null)
                throw new ArgumentNullException(nameof(reviewers), "Property is not nullable for class PullReviewRequestOptions.");

            if (teamReviewers.IsSet && teamReviewers.Value == null)
                throw new ArgumentNullException(nameof(teamReviewers), "Property is not nullable for class PullReviewRequestOptions.");

            return new PullReviewRequestOptions(reviewers, teamReviewers);
        }

        /// <summary>
        /// Serializes a PullReviewRequestOptions.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, PullReviewRequestOptions pullReviewRequestOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, pullReviewRequestOptions, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of PullReviewRequestOptions.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void WriteProperties(Utf8JsonWriter writer, PullReviewRequestOptions pullReviewRequestOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            
            // Both null checks run before either list is written, so a list assigned null through
            // its setter fails before any member is emitted.
            if (pullReviewRequestOptions.ReviewersOption.IsSet && pullReviewRequestOptions.Reviewers == null)
                throw new ArgumentNullException(nameof(pullReviewRequestOptions.Reviewers), "Property is required for class PullReviewRequestOptions.");
            
            if (pullReviewRequestOptions.TeamReviewersOption.IsSet && pullReviewRequestOptions.TeamReviewers == null)
                throw new ArgumentNullException(nameof(pullReviewRequestOptions.TeamReviewers), "Property is required for class PullReviewRequestOptions.");

            // Lists are written as JSON arrays only when set. With both unset, the output is an
            // empty object {}.
            if (pullReviewRequestOptions.ReviewersOption.IsSet)
            {
                writer.WritePropertyName("reviewers");
                JsonSerializer.Serialize(writer, pullReviewRequestOptions.Reviewers, jsonSerializerOptions);
            }
            if (pullReviewRequestOptions.TeamReviewersOption.IsSet)
            {
                writer.WritePropertyName("team_reviewers");
                JsonSerializer.Serialize(writer, pullReviewRequestOptions.TeamReviewers, jsonSerializerOptions);
            }
        }
    }
}
