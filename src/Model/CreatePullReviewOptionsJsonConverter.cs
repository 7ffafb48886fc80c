/*
 * Defines CreatePullReviewOptions, a model whose four properties are each stored in an Option so a
 * value the caller never supplied can be told apart from one that was set. It also defines a
 * converter that moves the model to and from JSON. The converter's Read collects body, comments,
 * commit_id and event from one JSON object, rejects any present as null, and hands the four
 * Options to the constructor. Write emits only the set properties through WriteProperties. The
 * comments items are read and written through the serializer options, so their element converter
 * comes from those options.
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
    /// CreatePullReviewOptions are options to create a pull request review
    /// </summary>
    public class CreatePullReviewOptions : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreatePullReviewOptions" /> class.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="comments"></param>
        /// <param name="commitId"></param>
        /// <param name="event"></param>
        [JsonConstructorAttribute]
        public CreatePullReviewOptions(Option<string> body = default, Option<List<CreatePullReviewComment>> comments = default, Option<string> commitId = default, Option<string> @event = default)
        {
            // The constructor stores the Options as given, so properties the caller omits keep
            // their default state. JsonConstructorAttribute marks this constructor for the
            // serializer when the type is handled without a custom converter.
            BodyOption = body;
            CommentsOption = comments;
            CommitIdOption = commitId;
            EventOption = @event;
        }

        /// <summary>
        /// Used to track the state of Body
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string> BodyOption { get; private set; }

        /// <summary>
        /// Gets or Sets Body
        /// </summary>
        [JsonPropertyName("body")]
        public string Body { get { return this.BodyOption; } set { this.BodyOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Comments
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<CreatePullReviewComment>> CommentsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Comments
        /// </summary>
        [JsonPropertyName("comments")]
        public List<CreatePullReviewComment> Comments { get { return this.CommentsOption; } set { this.CommentsOption = new Option<List<CreatePullReviewComment>>(value); } }

        /// <summary>
        /// Used to track the state of CommitId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string> CommitIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets CommitId
        /// </summary>
        [JsonPropertyName("commit_id")]
        public string CommitId { get { return this.CommitIdOption; } set { this.CommitIdOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Event
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string> EventOption { get; private set; }

        /// <summary>
        /// Gets or Sets Event
        /// </summary>
        [JsonPropertyName("event")]
        public string Event { get { return this.EventOption; } set { this.EventOption = new Option<string>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line text form with one line per property, reading values through the
            // public getters. Comments is appended with List's own ToString, which gives the
            // list's type name rather than its items.
            var sb = new StringBuilder();
            sb.Append("class CreatePullReviewOptions {\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            sb.Append("  Comments: ").Append(Comments).Append("\n");
            sb.Append("  CommitId: ").Append(CommitId).Append("\n");
            sb.Append("  Event: ").Append(Event).Append("\n");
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
            // Returns an empty sequence, so this method adds no validation errors. As an explicit
            // interface implementation, it is reachable only through IValidatableObject.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type CreatePullReviewOptions
    /// </summary>
    public class CreatePullReviewOptionsJsonConverter : JsonConverter<CreatePullReviewOptions>
    {
        /// <summary>
        /// Deserializes json to <see cref="CreatePullReviewOptions" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override CreatePullReviewOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Same depth bookkeeping as the other converters: property names are handled only one
            // level below this starting depth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // A start token other than an object or array throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string> body = default;
            Option<List<CreatePullReviewComment>> comments = default;
            Option<string> commitId = default;
            Option<string> varEvent = default;

            while (utf8JsonReader.Read())
            {
                // Leaves the loop only at the end token that closes the starting object or array,
                // at the same depth.
                if ((startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth) ||
                    (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth))
                    break;

                // Names inside comments or inside an ignored value sit deeper, so this depth test
                // skips them.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves onto the value so GetString or the serializer starts reading from it.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "body":
                            // GetString yields null for a JSON null, which is recorded as a set
                            // option and rejected after the loop; a non-string value throws
                            // InvalidOperationException.
                            body = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "comments":
                            // Deserializes the whole array through jsonSerializerOptions and
                            // leaves the reader on its closing bracket. A converter for
                            // CreatePullReviewComment registered there, such as
                            // CreatePullReviewCommentJsonConverter, reads each element. A JSON
                            // null gives a null list, which is rejected below.
                            comments = new Option<List<CreatePullReviewComment>>(JsonSerializer.Deserialize<List<CreatePullReviewComment>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "commit_id":
                            commitId = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "event":
                            // Held in varEvent because event is a C# keyword; the constructor
                            // takes it through its @event parameter.
                            varEvent = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown names are ignored, and a repeated name overwrites its earlier
                        // value.
                        default:
                            break;
                    }
                }
            }

            // Presence is optional, but a property present as null fails: {"comments": null}
            // throws ArgumentNullException naming comments.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreatePullReviewOptions.");

            if (comments.IsSet && comments.Value == null)
                throw new ArgumentNullException(nameof(comments), "Property is not nullable for class CreatePullReviewOptions.");

            if (commitId.IsSet && commitId.Value == null)
                throw new ArgumentNullException(nameof(commitId), "Property is not nullable for class CreatePullReviewOptions.");

            if (varEvent.IsSet && varEvent.Value == null)
                throw new ArgumentNullException(nameof(varEvent), "Property is not nullable for class CreatePullReviewOptions.");

            // Passes the Options in constructor order, so the result records which properties the
            // JSON contained.
            return new CreatePullReviewOptions(body, comments, commitId, varEvent);
        }

        /// <summary>
        /// Serializes a <see cref="CreatePullReviewOptions" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullReviewOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, CreatePullReviewOptions createPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // Braces are written here so WriteProperties can be reused to emit members into an
            // object a caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, createPullReviewOptions, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="CreatePullReviewOptions" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullReviewOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, CreatePullReviewOptions createPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // All four properties are reference types, so each is checked for set-but-null before
            // any member is written; such a value throws ArgumentNullException.
            if (createPullReviewOptions.BodyOption.IsSet && createPullReviewOptions.Body == null)
                throw new ArgumentNullException(nameof(createPullReviewOptions.Body), "Property is required for class CreatePullReviewOptions.");

            if (createPullReviewOptions.CommentsOption.IsSet && createPullReviewOptions.Comments == null)
                throw new ArgumentNullException(nameof(createPullReviewOptions.Comments), "Property is required for class CreatePullReviewOptions.");

            if (createPullReviewOptions.CommitIdOption.IsSet && createPullReviewOptions.CommitId == null)
                throw new ArgumentNullException(nameof(createPullReviewOptions.CommitId), "Property is required for class CreatePullReviewOptions.");

            if (createPullReviewOptions.EventOption.IsSet && createPullReviewOptions.Event == null)
                throw new ArgumentNullException(nameof(createPullReviewOptions.Event), "Property is required for class CreatePullReviewOptions.");

            // Each set property is written in a fixed order (body, comments, commit_id, event) and
            // unset ones are left out, so an instance with all options unset writes {}.
            if (createPullReviewOptions.BodyOption.IsSet)
                writer.WriteString("body", createPullReviewOptions.Body);

            if (createPullReviewOptions.CommentsOption.IsSet)
            {
                writer.WritePropertyName("comments");
                // Each comment goes through jsonSerializerOptions, so an item's output depends on
                // the converter registered there for CreatePullReviewComment.
                JsonSerializer.Serialize(writer, createPullReviewOptions.Comments, jsonSerializerOptions);
            }
            if (createPullReviewOptions.CommitIdOption.IsSet)
                writer.WriteString("commit_id", createPullReviewOptions.CommitId);

            if (createPullReviewOptions.EventOption.IsSet)
                writer.WriteString("event", createPullReviewOptions.Event);
        }
    }
}
