/*
 * Holds five optional 64-bit integer settings and converts them to and from a flat JSON object
 * with snake_case names. Each setting is kept as an Option of long? beside a property. That
 * property reads through the Option and replaces it on assignment, so the model can tell an
 * unsupplied setting from a supplied one. GeneralAPISettingsJsonConverter.Read scans the members
 * of one object and parses the five known names as Int64 values. A JSON null becomes a null that
 * is then refused, and the options are passed to the constructor. Write emits each set option as a
 * JSON number inside an object it opens and closes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// GeneralAPISettings contains global api settings exposed by it
    /// </summary>
    public partial class GeneralAPISettings : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralAPISettings" /> class.
        /// </summary>
        /// <param name="defaultGitTreesPerPage">defaultGitTreesPerPage</param>
        /// <param name="defaultMaxBlobSize">defaultMaxBlobSize</param>
        /// <param name="defaultMaxResponseSize">defaultMaxResponseSize</param>
        /// <param name="defaultPagingNum">defaultPagingNum</param>
        /// <param name="maxResponseItems">maxResponseItems</param>
        [JsonConstructor]
        public GeneralAPISettings(Client.Option<long?> defaultGitTreesPerPage = default, Client.Option<long?> defaultMaxBlobSize = default, Client.Option<long?> defaultMaxResponseSize = default, Client.Option<long?> defaultPagingNum = default, Client.Option<long?> maxResponseItems = default)
        {
            // Options are kept as given; WriteProperties later emits only those whose IsSet is
            // true.
            DefaultGitTreesPerPageOption = defaultGitTreesPerPage;
            DefaultMaxBlobSizeOption = defaultMaxBlobSize;
            DefaultMaxResponseSizeOption = defaultMaxResponseSize;
            DefaultPagingNumOption = defaultPagingNum;
            MaxResponseItemsOption = maxResponseItems;
        }

        /// <summary>
        /// Used to track the state of DefaultGitTreesPerPage
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> DefaultGitTreesPerPageOption { get; private set; }

        /// <summary>
        /// Gets or Sets DefaultGitTreesPerPage
        /// </summary>
        [JsonPropertyName("default_git_trees_per_page")]
        public long? DefaultGitTreesPerPage { get { return this.DefaultGitTreesPerPageOption; } set { this.DefaultGitTreesPerPageOption = new(value); } }

        /// <summary>
        /// Used to track the state of DefaultMaxBlobSize
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> DefaultMaxBlobSizeOption { get; private set; }

        /// <summary>
        /// Gets or Sets DefaultMaxBlobSize
        /// </summary>
        [JsonPropertyName("default_max_blob_size")]
        public long? DefaultMaxBlobSize { get { return this.DefaultMaxBlobSizeOption; } set { this.DefaultMaxBlobSizeOption = new(value); } }

        /// <summary>
        /// Used to track the state of DefaultMaxResponseSize
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> DefaultMaxResponseSizeOption { get; private set; }

        /// <summary>
        /// Gets or Sets DefaultMaxResponseSize
        /// </summary>
        [JsonPropertyName("default_max_response_size")]
        public long? DefaultMaxResponseSize { get { return this.DefaultMaxResponseSizeOption; } set { this.DefaultMaxResponseSizeOption = new(value); } }

        /// <summary>
        /// Used to track the state of DefaultPagingNum
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> DefaultPagingNumOption { get; private set; }

        /// <summary>
        /// Gets or Sets DefaultPagingNum
        /// </summary>
        [JsonPropertyName("default_paging_num")]
        public long? DefaultPagingNum { get { return this.DefaultPagingNumOption; } set { this.DefaultPagingNumOption = new(value); } }

        /// <summary>
        /// Used to track the state of MaxResponseItems
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> MaxResponseItemsOption { get; private set; }

        /// <summary>
        /// Gets or Sets MaxResponseItems
        /// </summary>
        [JsonPropertyName("max_response_items")]
        public long? MaxResponseItems { get { return this.MaxResponseItemsOption; } set { this.MaxResponseItemsOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each long? is boxed when appended, so a value such as 50 appears as "50" and a null
            // appends nothing after the label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class GeneralAPISettings {\n");
            sb.Append("  DefaultGitTreesPerPage: ").Append(DefaultGitTreesPerPage).Append("\n");
            sb.Append("  DefaultMaxBlobSize: ").Append(DefaultMaxBlobSize).Append("\n");
            sb.Append("  DefaultMaxResponseSize: ").Append(DefaultMaxResponseSize).Append("\n");
            sb.Append("  DefaultPagingNum: ").Append(DefaultPagingNum).Append("\n");
            sb.Append("  MaxResponseItems: ").Append(MaxResponseItems).Append("\n");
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
            // No rule is applied to any setting: the iterator ends immediately, so zero or
            // negative values pass validation too.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="GeneralAPISettings" />
    /// </summary>
    public class GeneralAPISettingsJsonConverter : JsonConverter<GeneralAPISettings>
    {
        /// <summary>
        /// Deserializes json to <see cref="GeneralAPISettings" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override GeneralAPISettings Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Records the level of the opening token; for a top-level object this is 0, so its
            // members are the property names found at depth 1 and its end is the '}' back at depth
            // 0.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Anything other than an object or array start, such as a bare number, is refused with
            // JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each setting stays at its default unless its name is seen; if a name repeats, the
            // later value overwrites the earlier one.
            Option<long?> defaultGitTreesPerPage = default;
            Option<long?> defaultMaxBlobSize = default;
            Option<long?> defaultMaxResponseSize = default;
            Option<long?> defaultPagingNum = default;
            Option<long?> maxResponseItems = default;

            // Reads until the closing token at the starting depth; when the input is an array,
            // element members lie two levels down, fail the depth test, and no setting is filled.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The depth test keeps names inside nested values, for example inside an object
                // given as some unknown member's value, from being read as settings of this
                // object.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? localVarJsonPropertyName = utf8JsonReader.GetString();
                    // Steps from the name to its value; the cases below read that single token
                    // directly instead of calling JsonSerializer.
                    utf8JsonReader.Read();

                    switch (localVarJsonPropertyName)
                    {
                        case "default_git_trees_per_page":
                            // A JSON null becomes a null long?, which is rejected after the loop;
                            // any other token goes to GetInt64, which throws
                            // InvalidOperationException for a non-number token such as the string
                            // "50" and FormatException for a number that is not a whole value in
                            // the long range, such as 1.5.
                            defaultGitTreesPerPage = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "default_max_blob_size":
                            defaultMaxBlobSize = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "default_max_response_size":
                            defaultMaxResponseSize = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "default_paging_num":
                            defaultPagingNum = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "max_response_items":
                            maxResponseItems = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        // Unknown names are skipped; if their value is an object or array, the
                        // outer loop walks through its tokens and the depth test ignores the names
                        // inside.
                        default:
                            break;
                    }
                }
            }

            // A setting given as null, e.g. "default_paging_num": null, throws
            // ArgumentNullException naming that setting; the five checks run in declaration order,
            // so only the first null setting is reported.
            if (defaultGitTreesPerPage.IsSet && defaultGitTreesPerPage.Value == null)
                throw new ArgumentNullException(nameof(defaultGitTreesPerPage), "Property is not nullable for class GeneralAPISettings.");

            if (defaultMaxBlobSize.IsSet && defaultMaxBlobSize.Value == null)
                throw new ArgumentNullException(nameof(defaultMaxBlobSize), "Property is not nullable for class GeneralAPISettings.");

            if (defaultMaxResponseSize.IsSet && defaultMaxResponseSize.Value == null)
                throw new ArgumentNullException(nameof(defaultMaxResponseSize), "Property is not nullable for class GeneralAPISettings.");

            if (defaultPagingNum.IsSet && defaultPagingNum.Value == null)
                throw new ArgumentNullException(nameof(defaultPagingNum), "Property is not nullable for class GeneralAPISettings.");

            if (maxResponseItems.IsSet && maxResponseItems.Value == null)
                throw new ArgumentNullException(nameof(maxResponseItems), "Property is not nullable for class GeneralAPISettings.");

            // The options pass to the constructor unchanged, so a setting absent from the JSON
            // stays unset in the model and is left out by a later Write.
            return new GeneralAPISettings(defaultGitTreesPerPage, defaultMaxBlobSize, defaultMaxResponseSize, defaultPagingNum, maxResponseItems);
        }

        /// <summary>
        /// Serializes a <see cref="GeneralAPISettings" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="generalAPISettings"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, GeneralAPISettings generalAPISettings, JsonSerializerOptions jsonSerializerOptions)
        {
            // Braces are written here because WriteProperties emits only the member pairs; calling
            // it alone needs an object already opened on the writer.
            writer.WriteStartObject();

            WriteProperties(writer, generalAPISettings, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="GeneralAPISettings" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="generalAPISettings"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException">Thrown when a null value is passed for a value type.</exception>
        public void WriteProperties(Utf8JsonWriter writer, GeneralAPISettings generalAPISettings, JsonSerializerOptions jsonSerializerOptions)
        {
            // A set option is written through Value!.Value; the ! only silences the compiler, so
            // if the option holds a null long?, reading .Value throws InvalidOperationException
            // before anything for this setting is written.
            if (generalAPISettings.DefaultGitTreesPerPageOption.IsSet)
                writer.WriteNumber("default_git_trees_per_page", generalAPISettings.DefaultGitTreesPerPageOption.Value!.Value);

            if (generalAPISettings.DefaultMaxBlobSizeOption.IsSet)
                writer.WriteNumber("default_max_blob_size", generalAPISettings.DefaultMaxBlobSizeOption.Value!.Value);

            if (generalAPISettings.DefaultMaxResponseSizeOption.IsSet)
                writer.WriteNumber("default_max_response_size", generalAPISettings.DefaultMaxResponseSizeOption.Value!.Value);

            if (generalAPISettings.DefaultPagingNumOption.IsSet)
                writer.WriteNumber("default_paging_num", generalAPISettings.DefaultPagingNumOption.Value!.Value);

            // Settings are written in a fixed order whatever order Read saw them in, and earlier
            // settings are already on the writer if a later one throws.
            if (generalAPISettings.MaxResponseItemsOption.IsSet)
                writer.WriteNumber("max_response_items", generalAPISettings.MaxResponseItemsOption.Value!.Value);
        }
    }
}
