using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// MergeUpstreamRequest
    /// </summary>
    public class MergeUpstreamRequest : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeUpstreamRequest" /> class.
        /// </summary>
        /// <param name="branch"></param>
        [JsonConstructor]
        public MergeUpstreamRequest(Option<string?> branch = default)
        {
            // Passing default leaves the option unset, so "branch" is left out on write. The
            // Branch setter always marks the option set, even for null, and WriteProperties then
            // throws.
            BranchOption = branch;
        }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> BranchOption { get; private set; }

        /// <summary>
        /// Gets or Sets Branch
        /// </summary>
        [JsonPropertyName("branch")]
        public string? Branch { get { return this.BranchOption; } set { this.BranchOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MergeUpstreamRequest {\n");
            // StringBuilder appends nothing for null, so an unset or null branch prints as "
            // Branch: " followed only by the newline.
            sb.Append("  Branch: ").Append(Branch).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // There are no rules, so validation always succeeds.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="MergeUpstreamRequest" />
    /// </summary>
    public class MergeUpstreamRequestJsonConverter : JsonConverter<MergeUpstreamRequest>
    {
        /// <summary>
        /// Deserializes json to <see cref="MergeUpstreamRequest" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override MergeUpstreamRequest Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. The loop stops only at the end token at this same depth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // An array start is accepted, but no property sits one level below it, so an array
            // yields an instance with Branch unset.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string?> branch = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Names at deeper levels belong to nested values of other properties and are
                // skipped.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "branch":
                            // GetString returns null for a JSON null, which is caught below. It
                            // throws InvalidOperationException for numbers, booleans or nested
                            // values.
                            branch = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing "branch" is accepted and stays unset; only an explicit null is rejected.
            if (branch.IsSet && branch.Value == null)
                throw new ArgumentNullException(nameof(branch), "Property is not nullable for class MergeUpstreamRequest.");

            return new MergeUpstreamRequest(branch);
        }

        /// <summary>
        /// Serializes a <see cref="MergeUpstreamRequest" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergeUpstreamRequest"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, MergeUpstreamRequest mergeUpstreamRequest, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, mergeUpstreamRequest, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="MergeUpstreamRequest" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergeUpstreamRequest"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void WriteProperties(Utf8JsonWriter writer, MergeUpstreamRequest mergeUpstreamRequest, JsonSerializerOptions jsonSerializerOptions)
        {
            // Checked before anything is written for this object.
            if (mergeUpstreamRequest.BranchOption.IsSet && mergeUpstreamRequest.Branch == null)
                throw new ArgumentNullException(nameof(mergeUpstreamRequest.Branch), "Property is required for class MergeUpstreamRequest.");

            // Unset means the field is left out rather than written as null.
            if (mergeUpstreamRequest.BranchOption.IsSet)
                if (mergeUpstreamRequest.Branch != null)
                    writer.WriteString("branch", mergeUpstreamRequest.Branch);
        }
    }
}
