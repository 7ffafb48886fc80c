/*
 * Holds a JSON object with three optional members, "commit", "files" and "verification", and
 * converts it to and from JSON with System.Text.Json. Each member is kept as an Option wrapper
 * beside a plain property. The property's getter reads through the wrapper and its setter replaces
 * it, so the model records whether a value was supplied and not only what it is.
 * FilesResponseJsonConverter.Read walks the tokens of one object, hands each known member to
 * JsonSerializer, rejects members given as null, and builds the model through its constructor.
 * Write opens an object, lets WriteProperties emit only the members whose Option is set, and
 * closes it.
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
    /// Defines FilesResponse
    /// </summary>
    public class FilesResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilesResponse" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public FilesResponse(Option<FileCommitResponse> commit = default, Option<List<ContentsResponse>> files = default, Option<PayloadCommitVerification> verification = default)
        {
            // The options are stored as passed, so WriteProperties can later use IsSet to decide
            // which members to emit.
            CommitOption = commit;
            FilesOption = files;
            VerificationOption = verification;
        }
        /// <summary>
        /// Used to track the state of Commit
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<FileCommitResponse> CommitOption { get; private set; }

        /// <summary>
        /// Gets or Sets Commit
        /// </summary>
        [JsonPropertyName("commit")]
        public FileCommitResponse Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

        /// <summary>
        /// Used to track the state of Files
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<ContentsResponse>> FilesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Files
        /// </summary>
        [JsonPropertyName("files")]
        public List<ContentsResponse> Files { get { return this.FilesOption; } set { this.FilesOption = new(value); } }

        /// <summary>
        /// Used to track the state of Verification
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<PayloadCommitVerification> VerificationOption { get; private set; }

        /// <summary>
        /// Gets or Sets Verification
        /// </summary>
        [JsonPropertyName("verification")]
        public PayloadCommitVerification Verification { get { return this.VerificationOption; } set { this.VerificationOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class FilesResponse {\n");
            sb.Append("  Commit: ").Append(Commit).Append("\n");
            // Files is a List, and StringBuilder.Append(object) calls List's own ToString, which
            // yields the type name rather than the items; a null member appends nothing after its
            // label.
            sb.Append("  Files: ").Append(Files).Append("\n");
            sb.Append("  Verification: ").Append(Verification).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        // explicit IValidatableObject<FilesResponse> members
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Nothing is checked: the iterator ends at once, so validating this model never yields
            // a result.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="FilesResponse" />
    /// </summary>
    public class FilesResponseJsonConverter : JsonConverter<FilesResponse>
    {
        /// <summary>
        /// Deserializes json to <see cref="FilesResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override FilesResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token marks this object's level: with the reader on a
            // top-level '{' it is 0, its own members sit at depth 1 and its closing '}' is back at
            // depth 0.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // An array start is accepted too, but the property names of its elements lie two
            // levels down and fail the depth test below, so such input yields a model with no
            // member filled.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each member starts at its default and is replaced only if its name appears; a name
            // given twice keeps the later value.
            Option<FileCommitResponse> commit = default;
            Option<List<ContentsResponse>> files = default;
            Option<PayloadCommitVerification> verification = default;

            // Every token up to this object's end is visited, including those inside values that
            // no case hands to JsonSerializer.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names exactly one level below the start count, so a "commit" key inside
                // some nested object at depth 2 is not taken for this object's member.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? localVarJsonPropertyName = utf8JsonReader.GetString();
                    // Moves from the name onto its value, which a case below reads or, for an
                    // unknown name, leaves for the outer loop to step over.
                    utf8JsonReader.Read();

                    switch (localVarJsonPropertyName)
                    {
                        case "commit":
                            // JsonSerializer.Deserialize reads the whole nested value and leaves
                            // the reader on its last token, so the outer loop resumes after it; a
                            // JSON null here gives a null that is rejected after the loop.
                            commit = new Option<FileCommitResponse>(JsonSerializer.Deserialize<FileCommitResponse>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "files":
                            files = new Option<List<ContentsResponse>>(JsonSerializer.Deserialize<List<ContentsResponse>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "verification":
                            verification = new Option<PayloadCommitVerification>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Unknown names are ignored, and any names inside their values fail the
                        // depth test while the outer loop walks past them.
                        default:
                            break;
                    }
                }
            }

            // An explicit null is refused with ArgumentNullException rather than JsonException,
            // while a missing member simply stays unset; the checks run in declaration order, so
            // the first null member is the one reported.
            if (commit.IsSet && commit.Value == null)
                throw new ArgumentNullException(nameof(commit), "Property is not nullable for class FilesResponse.");

            if (files.IsSet && files.Value == null)
                throw new ArgumentNullException(nameof(files), "Property is not nullable for class FilesResponse.");

            if (verification.IsSet && verification.Value == null)
                throw new ArgumentNullException(nameof(verification), "Property is not nullable for class FilesResponse.");

            // The options go to the constructor as read, keeping each member's set or unset state.
            return new FilesResponse(commit, files, verification);
        }

        /// <summary>
        /// Serializes a <see cref="FilesResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="filesResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, FilesResponse filesResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // WriteProperties writes only name and value pairs, so the object braces are opened
            // and closed around it here.
            writer.WriteStartObject();

            WriteProperties(writer, filesResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="FilesResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="filesResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException">Thrown when a null value is passed for a value type.</exception>
        public void WriteProperties(Utf8JsonWriter writer, FilesResponse filesResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // All three null checks run before anything is written, so a member whose option is
            // set but holds null throws before this method writes any property.
            if (filesResponse.CommitOption.IsSet && filesResponse.Commit == null)
                throw new ArgumentNullException(nameof(filesResponse.Commit), "Property is required for class FilesResponse.");

            if (filesResponse.FilesOption.IsSet && filesResponse.Files == null)
                throw new ArgumentNullException(nameof(filesResponse.Files), "Property is required for class FilesResponse.");

            if (filesResponse.VerificationOption.IsSet && filesResponse.Verification == null)
                throw new ArgumentNullException(nameof(filesResponse.Verification), "Property is required for class FilesResponse.");

            // Members appear in the fixed order commit, files, verification, and an unset member
            // is left out entirely instead of being written as null.
            if (filesResponse.CommitOption.IsSet)
            {
                writer.WritePropertyName("commit");
                JsonSerializer.Serialize(writer, filesResponse.Commit, jsonSerializerOptions);
            }
            if (filesResponse.FilesOption.IsSet)
            {
                writer.WritePropertyName("files");
                JsonSerializer.Serialize(writer, filesResponse.Files, jsonSerializerOptions);
            }
            if (filesResponse.VerificationOption.IsSet)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, filesResponse.Verification, jsonSerializerOptions);
            }
        }
    }
}
