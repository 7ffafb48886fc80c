using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// IssueConfig
    /// </summary>
    public class IssueConfig : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IssueConfig" /> class.
        /// </summary>
        /// <param name="blankIssuesEnabled">blankIssuesEnabled.</param>
        /// <param name="contactLinks">contactLinks.</param>
        [JsonConstructorAttribute]
        public IssueConfig(Option<bool?> blankIssuesEnabled = default, Option<List<IssueConfigContactLink>?> contactLinks = default)
        {
            // Options are stored as given, so an unset argument leaves the property out of
            // serialization while an explicit null is recorded as set.
            BlankIssuesEnabledOption = blankIssuesEnabled;
            ContactLinksOption = contactLinks;
        }

        /// <summary>
        /// Used to track if the property is set in the request. For example, if the property value is null and BlankIssuesEnabledOption.IsSet is true, then <see cref="BlankIssuesEnabled"/> was explicitly set to null and will be sent as null in the request.
        /// </summary>
        [JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Option<bool?> BlankIssuesEnabledOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlankIssuesEnabled
        /// </summary>
        [JsonPropertyName("blank_issues_enabled")]
        public bool? BlankIssuesEnabled { get { return BlankIssuesEnabledOption; } set { BlankIssuesEnabledOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track if the property is set in the request. For example, if the property value is null and ContactLinksOption.IsSet is true, then <see cref="ContactLinks"/> was explicitly set to null and will be sent as null in the request.
        /// </summary>
        [JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Option<List<IssueConfigContactLink>?> ContactLinksOption { get; private set; }

        /// <summary>
        /// Gets or Sets ContactLinks
        /// </summary>
        [JsonPropertyName("contact_links")]
        public List<IssueConfigContactLink>? ContactLinks { get { return ContactLinksOption; } set { ContactLinksOption = new Option<List<IssueConfigContactLink>?>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("class IssueConfig {\n");
            sb.Append("  BlankIssuesEnabled: ").Append(BlankIssuesEnabled).Append("\n");
            sb.Append("  ContactLinks: ").Append(ContactLinks).Append("\n");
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
            // No constraints are declared for these properties, so validation always succeeds.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="IssueConfig" />
    /// </summary>
    public class IssueConfigJsonConverter : JsonConverter<IssueConfig>
    {
        /// <summary>
        /// Deserializes json to <see cref="IssueConfig" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public override IssueConfig Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token, used to find the matching end token so nested
            // contact-link objects do not end the loop.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array may start an IssueConfig; any other token fails at once.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<bool?> blankIssuesEnabled = default;
            Option<List<IssueConfigContactLink>?> contactLinks = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only direct members of this object are read; names inside contact links sit
                // deeper and are skipped.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? jsonPropertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (jsonPropertyName)
                    {
                        case "blank_issues_enabled":
                            // Explicit null is kept as set-but-null so the check below can reject
                            // it; a non-boolean token makes GetBoolean throw.
                            blankIssuesEnabled = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "contact_links":
                            contactLinks = new Option<List<IssueConfigContactLink>?>(JsonSerializer.Deserialize<List<IssueConfigContactLink>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Unknown properties are ignored, so extra server fields do not break
                        // reading.
                        default:
                            break;
                    }
                }
            }

            // Present-but-null is rejected while absent is allowed; for example
            // "blank_issues_enabled": null throws, a missing key leaves the option unset.
            if (blankIssuesEnabled.IsSet && blankIssuesEnabled.Value == null)
                throw new ArgumentNullException(nameof(blankIssuesEnabled), "Property is not nullable for class IssueConfig.");

            if (contactLinks.IsSet && contactLinks.Value == null)
                throw new ArgumentNullException(nameof(contactLinks), "Property is not nullable for class IssueConfig.");

            return new IssueConfig(blankIssuesEnabled, contactLinks);
        }

        /// <summary>
        /// Serializes a <see cref="IssueConfig" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="issueConfig"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, IssueConfig issueConfig, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, issueConfig, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="IssueConfig" />'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="issueConfig"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, IssueConfig issueConfig, JsonSerializerOptions jsonSerializerOptions)
        {
            // Only the list is checked here; a set-but-null BlankIssuesEnabled is not caught and
            // fails at .Value below with InvalidOperationException.
            if (issueConfig.ContactLinksOption.IsSet && issueConfig.ContactLinks == null)
                throw new ArgumentNullException(nameof(issueConfig.ContactLinks), "Property is required for class IssueConfig.");

            if (issueConfig.BlankIssuesEnabledOption.IsSet)
                writer.WriteBoolean("blank_issues_enabled", issueConfig.BlankIssuesEnabledOption.Value!.Value);

            // Written only when set, so an unassigned list is omitted rather than sent as null or
            // empty.
            if (issueConfig.ContactLinksOption.IsSet)
            {
                writer.WritePropertyName("contact_links");
                JsonSerializer.Serialize(writer, issueConfig.ContactLinks, jsonSerializerOptions);
            }
        }
    }
}
