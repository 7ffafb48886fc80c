/*
 * Holds four optional attachment settings, a string, a boolean and two 64-bit integers, and
 * converts them to and from a flat JSON object with snake_case names. Each value is kept as an
 * Option beside a property that reads through it and replaces it on assignment, so supplied and
 * unsupplied settings can be told apart. GeneralAttachmentSettingsJsonConverter.Read scans one
 * object's members, reads each known value straight from its token, refuses those given as null,
 * and builds the model through its constructor. Write wraps WriteProperties, which emits only the
 * set options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;


namespace Mivaza.Net.Model
{
    /// <summary>
    /// GeneralAttachmentSettings contains global Attachment settings exposed by API
    /// </summary>
    public class GeneralAttachmentSettings : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralAttachmentSettings" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public GeneralAttachmentSettings(Option<string> allowedTypes = default, Option<bool?> enabled = default, Option<long?> maxFiles = default, Option<long?> maxSize = default)
        {
            // Options are stored unchanged, so a setting left at its default argument can be
            // omitted by WriteProperties through its IsSet check.
            AllowedTypesOption = allowedTypes;
            EnabledOption = enabled;
            MaxFilesOption = maxFiles;
            MaxSizeOption = maxSize;
        }
        /// <summary>
        /// Used to track the state of AllowedTypes
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AllowedTypesOption { get; private set; }

        /// <summary>
        /// Gets or Sets AllowedTypes
        /// </summary>
        [JsonPropertyName("allowed_types")]
        public string AllowedTypes { get { return this.AllowedTypesOption; } set { this.AllowedTypesOption = new(value); } }

        /// <summary>
        /// Used to track the state of Enabled
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnabledOption { get; private set; }

        /// <summary>
        /// Gets or Sets Enabled
        /// </summary>
        [JsonPropertyName("enabled")]
        public bool? Enabled { get { return this.EnabledOption; } set { this.EnabledOption = new(value); } }

        /// <summary>
        /// Used to track the state of MaxFiles
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> MaxFilesOption { get; private set; }

        /// <summary>
        /// Gets or Sets MaxFiles
        /// </summary>
        [JsonPropertyName("max_files")]
        public long? MaxFiles { get { return this.MaxFilesOption; } set { this.MaxFilesOption = new(value); } }

        /// <summary>
        /// Used to track the state of MaxSize
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> MaxSizeOption { get; private set; }

        /// <summary>
        /// Gets or Sets MaxSize
        /// </summary>
        [JsonPropertyName("max_size")]
        public long? MaxSize { get { return this.MaxSizeOption; } set { this.MaxSizeOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class GeneralAttachmentSettings {\n");
            sb.Append("  AllowedTypes: ").Append(AllowedTypes).Append("\n");
            // Enabled is boxed on append and prints as "True" or "False"; null values, including a
            // null AllowedTypes, append nothing after their label.
            sb.Append("  Enabled: ").Append(Enabled).Append("\n");
            sb.Append("  MaxFiles: ").Append(MaxFiles).Append("\n");
            sb.Append("  MaxSize: ").Append(MaxSize).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        // explicit IValidatableObject<GeneralAttachmentSettings> members
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Validation accepts every instance: the iterator yields no result, so limits such as
            // a negative MaxSize are not checked here.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="GeneralAttachmentSettings" />
    /// </summary>
    public class GeneralAttachmentSettingsJsonConverter : JsonConverter<GeneralAttachmentSettings>
    {
        /// <summary>
        /// Deserializes json to <see cref="GeneralAttachmentSettings" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override GeneralAttachmentSettings Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth bounds the scan: with a top-level object it is 0, members are
            // names at depth 1, and the loop ends at the '}' that returns to depth 0.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each setting keeps its default unless its name appears; with a repeated name the
            // last value wins.
            Option<string> allowedTypes = default;
            Option<bool?> enabled = default;
            Option<long?> maxFiles = default;
            Option<long?> maxSize = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Names nested deeper than one level, such as inside an unknown member's object
                // value, fail this test and are not taken as settings; with an array as input no
                // name sits at depth 1, so nothing is filled.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? localVarJsonPropertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (localVarJsonPropertyName)
                    {
                        case "allowed_types":
                            // GetString returns null for a JSON null and throws
                            // InvalidOperationException for a number or boolean; the ! only quiets
                            // the compiler, so a null still reaches the check after the loop.
                            allowedTypes = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "enabled":
                            // GetBoolean accepts only true or false tokens and throws
                            // InvalidOperationException otherwise, so the string "true" is
                            // refused; a JSON null becomes a null bool? for the later check.
                            enabled = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "max_files":
                            maxFiles = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "max_size":
                            maxSize = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        // Unknown names are ignored, and the outer loop steps over their values
                        // token by token.
                        default:
                            break;
                    }
                }
            }

            // Each setting given as JSON null throws ArgumentNullException naming it, checked in
            // declaration order, while absent settings stay unset.
            if (allowedTypes.IsSet && allowedTypes.Value == null)
                throw new ArgumentNullException(nameof(allowedTypes), "Property is not nullable for class GeneralAttachmentSettings.");

            if (enabled.IsSet && enabled.Value == null)
                throw new ArgumentNullException(nameof(enabled), "Property is not nullable for class GeneralAttachmentSettings.");

            if (maxFiles.IsSet && maxFiles.Value == null)
                throw new ArgumentNullException(nameof(maxFiles), "Property is not nullable for class GeneralAttachmentSettings.");

            if (maxSize.IsSet && maxSize.Value == null)
                throw new ArgumentNullException(nameof(maxSize), "Property is not nullable for class GeneralAttachmentSettings.");

            // The options reach the constructor as read, preserving which settings were present.
            return new GeneralAttachmentSettings(allowedTypes, enabled, maxFiles, maxSize);
        }

        /// <summary>
        /// Serializes a <see cref="GeneralAttachmentSettings" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="generalAttachmentSettings"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, GeneralAttachmentSettings generalAttachmentSettings, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write supplies the enclosing braces; WriteProperties alone emits just the member
            // pairs into an already open object.
            writer.WriteStartObject();

            WriteProperties(writer, generalAttachmentSettings, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="GeneralAttachmentSettings" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="generalAttachmentSettings"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException">Thrown when a null value is passed for a value type.</exception>
        public void WriteProperties(Utf8JsonWriter writer, GeneralAttachmentSettings generalAttachmentSettings, JsonSerializerOptions jsonSerializerOptions)
        {
            // Only AllowedTypes gets an explicit null check, so an option that is set but holds a
            // null string throws ArgumentNullException before any property is written.
            if (generalAttachmentSettings.AllowedTypesOption.IsSet && generalAttachmentSettings.AllowedTypes == null)
                throw new ArgumentNullException(nameof(generalAttachmentSettings.AllowedTypes), "Property is required for class GeneralAttachmentSettings.");

            if (generalAttachmentSettings.AllowedTypesOption.IsSet)
                writer.WriteString("allowed_types", generalAttachmentSettings.AllowedTypes);

            // The remaining settings are unwrapped with Value!.Value, so an option set to a null
            // bool? or long? throws InvalidOperationException after AllowedTypes, if set, has
            // already been written.
            if (generalAttachmentSettings.EnabledOption.IsSet)
                writer.WriteBoolean("enabled", generalAttachmentSettings.EnabledOption.Value!.Value);

            if (generalAttachmentSettings.MaxFilesOption.IsSet)
                writer.WriteNumber("max_files", generalAttachmentSettings.MaxFilesOption.Value!.Value);

            if (generalAttachmentSettings.MaxSizeOption.IsSet)
                writer.WriteNumber("max_size", generalAttachmentSettings.MaxSizeOption.Value!.Value);
        }
    }
}
