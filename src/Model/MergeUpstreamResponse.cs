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
    /// MergeUpstreamResponse
    /// </summary>
    public class MergeUpstreamResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeUpstreamResponse" /> class.
        /// </summary>
        /// <param name="mergeType"></param>
        [JsonConstructor]
        public MergeUpstreamResponse(Option<string?> mergeType = default)
        {
            // Default means unset, and "merge_type" is then left out on write. Assigning
            // MergeType, even to null, marks it set, after which WriteProperties throws for null.
            MergeTypeOption = mergeType;
        }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> MergeTypeOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeType
        /// </summary>
        [JsonPropertyName("merge_type")]
        public string? MergeType { get { return this.MergeTypeOption; } set { this.MergeTypeOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MergeUpstreamResponse {\n");
            // Null appends nothing, so an unset value prints "  MergeType: " and then the newline.
            sb.Append("  MergeType: ").Append(MergeType).Append("\n");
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
    /// A Json converter for type <see cref="MergeUpstreamResponse" />
    /// </summary>
    public class MergeUpstreamResponseJsonConverter : JsonConverter<MergeUpstreamResponse>
    {
        /// <summary>
        /// Deserializes json to <see cref="MergeUpstreamResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override MergeUpstreamResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. The loop stops only at the end token at this same depth,
            // so nested objects or arrays inside unknown properties are passed over.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // An array start is accepted but has no properties one level below it, so an array
            // yields an instance with MergeType unset.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string?> mergeType = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Steps onto the value. For a nested value of an unrecognised name, later
                    // passes of the loop read its inner tokens and ignore them.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "merge_type":
                            // A JSON null gives null here and is rejected below. Non-string tokens
                            // make GetString throw InvalidOperationException.
                            mergeType = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing "merge_type" is accepted and stays unset; only an explicit null fails.
            if (mergeType.IsSet && mergeType.Value == null)
                throw new ArgumentNullException(nameof(mergeType), "Property is not nullable for class MergeUpstreamResponse.");

            return new MergeUpstreamResponse(mergeType);
        }

        /// <summary>
        /// Serializes a <see cref="MergeUpstreamResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergeUpstreamResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, MergeUpstreamResponse mergeUpstreamResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, mergeUpstreamResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="MergeUpstreamResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergeUpstreamResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void WriteProperties(Utf8JsonWriter writer, MergeUpstreamResponse mergeUpstreamResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // Runs before the field is written, so a set-but-null value writes nothing for this
            // property.
            if (mergeUpstreamResponse.MergeTypeOption.IsSet && mergeUpstreamResponse.MergeType == null)
                throw new ArgumentNullException(nameof(mergeUpstreamResponse.MergeType), "Property is required for class MergeUpstreamResponse.");

            // Unset means the field is left out rather than written as null.
            if (mergeUpstreamResponse.MergeTypeOption.IsSet)
                if (mergeUpstreamResponse.MergeType != null)
                    writer.WriteString("merge_type", mergeUpstreamResponse.MergeType);
        }
    }
}
