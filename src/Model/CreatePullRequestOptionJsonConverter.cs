/*
 * Converts CreatePullRequestOption to and from JSON with System.Text.Json, writing the property
 * handling out by hand. Read walks the top-level properties of one JSON object and wraps each
 * recognised value in an Option. It rejects any value that came out null and passes all eleven
 * options to the CreatePullRequestOption constructor. Write opens an object and hands off to
 * WriteProperties, which rejects set-but-null reference properties and then emits only the
 * properties whose options are set, under the same snake_case names Read matches. The only shared
 * state is the static DueDateFormat, which WriteProperties uses for due_date and Read does not use
 * at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type CreatePullRequestOption
    /// </summary>
    public class CreatePullRequestOptionJsonConverter : JsonConverter<CreatePullRequestOption>
    {
        /// <summary>
        /// The format to use to serialize DueDate
        /// </summary>
        public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="CreatePullRequestOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override CreatePullRequestOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The reader arrives positioned on the value's first token, and its depth marks this
            // object's level: the object's own property names sit at currentDepth + 1 and its
            // closing token at currentDepth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Any other start, such as a bare string, number or null token, fails here with
            // JsonException before any property is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Remembered so the loop below stops only on the end token that matches this opening
            // one.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local stays at its default until its JSON property is met. A property missing
            // from the input is passed on in that default state, while one that is present, even
            // as null, becomes a new Option.
            Option<string> assignee = default;
            Option<List<string>> assignees = default;
            Option<string> varBase = default;
            Option<string> body = default;
            Option<DateTime?> dueDate = default;
            Option<string> head = default;
            Option<List<long>> labels = default;
            Option<long?> milestone = default;
            Option<List<string>> reviewers = default;
            Option<List<string>> teamReviewers = default;
            Option<string> title = default;

            // Each pass reads one token; if Read returns false, the loop ends and whatever options
            // were collected so far are used.
            while (utf8JsonReader.Read())
            {
                // The depth test stops an end token of a nested array or object, for example
                // inside labels or inside an ignored property, from ending the loop early.
                if ((startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth) ||
                    (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth))
                    break;

                // Only names exactly one level below the start are handled; names inside nested
                // values are read past as ordinary tokens and matched against nothing.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the name to its value, so each case reads the value token. For
                    // list cases the serializer consumes the whole array and leaves the reader on
                    // its closing bracket, which the next loop pass steps past.
                    utf8JsonReader.Read();

                    // Matching is exact and case-sensitive. A repeated name overwrites the earlier
                    // value, so the last occurrence wins, and unlisted names fall to default.
                    switch (propertyName)
                    {
                        case "assignee":
                            // GetString returns null for a JSON null and throws
                            // InvalidOperationException for a number, boolean, array or object.
                            // The ! only silences the nullable warning, so a null value reaches
                            // the checks after the loop.
                            assignee = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "assignees":
                            // The list is read through jsonSerializerOptions: a JSON null yields a
                            // null list, which is rejected after the loop, while [] yields an
                            // empty list that is kept.
                            assignees = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "base":
                            varBase = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "body":
                            body = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "due_date":
                            // Parsed as a non-nullable DateTime through the serializer and its
                            // options, so a JSON null or a string that is not a valid DateTime
                            // makes the serializer throw JsonException; DueDateFormat is not
                            // consulted here.
                            dueDate = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "head":
                            head = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "labels":
                            labels = new Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "milestone":
                            // A JSON null becomes a set option holding null, which the check after
                            // the loop rejects. GetInt64 throws FormatException for a number that
                            // is not an integer fitting in a long, such as 1.5, and
                            // InvalidOperationException for a non-number token.
                            milestone = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "reviewers":
                            reviewers = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "team_reviewers":
                            teamReviewers = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "title":
                            title = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown properties are skipped. If their value is an object or array,
                        // the loop walks its tokens, and the depth tests keep those inner tokens
                        // from matching or from ending the read.
                        default:
                            break;
                    }
                }
            }

            // Every property is optional, but one that appears must carry a value: {"title": null}
            // gives title a set option holding null, and the title check below throws
            // ArgumentNullException naming title.
            if (assignee.IsSet && assignee.Value == null)
                throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class CreatePullRequestOption.");

            if (assignees.IsSet && assignees.Value == null)
                throw new ArgumentNullException(nameof(assignees), "Property is not nullable for class CreatePullRequestOption.");

            if (varBase.IsSet && varBase.Value == null)
                throw new ArgumentNullException(nameof(varBase), "Property is not nullable for class CreatePullRequestOption.");

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreatePullRequestOption.");

            if (dueDate.IsSet && dueDate.Value == null)
                throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class CreatePullRequestOption.");

            if (head.IsSet && head.Value == null)
                throw new ArgumentNullException(nameof(head), "Property is not nullable for class CreatePullRequestOption.");

            if (labels.IsSet && labels.Value == null)
                throw new ArgumentNullException(nameof(labels), "Property is not nullable for class CreatePullRequestOption.");

            // For milestone, a JSON null is the only way to reach this throw, since any number
            // read above is non-null.
            if (milestone.IsSet && milestone.Value == null)
                throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class CreatePullRequestOption.");

            if (reviewers.IsSet && reviewers.Value == null)
                throw new ArgumentNullException(nameof(reviewers), "Property is not nullable for class CreatePullRequestOption.");

            if (teamReviewers.IsSet && teamReviewers.Value == null)
                throw new ArgumentNullException(nameof(teamReviewers), "Property is not nullable for class CreatePullRequestOption.");

            if (title.IsSet && title.Value == null)
                throw new ArgumentNullException(nameof(title), "Property is not nullable for class CreatePullRequestOption.");

            // Arguments follow the constructor's parameter order. Options are passed as they are,
            // so the built object still tells absent properties apart from present ones when
            // WriteProperties runs.
            return new CreatePullRequestOption(assignee, assignees, varBase, body, dueDate, head, labels, milestone, reviewers, teamReviewers, title);
        }

        /// <summary>
        /// Serializes a <see cref="CreatePullRequestOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullRequestOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, CreatePullRequestOption createPullRequestOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // The braces are written here and not in WriteProperties, so the same members can also
            // be emitted into an object a caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, createPullRequestOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="CreatePullRequestOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullRequestOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, CreatePullRequestOption createPullRequestOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // These checks run before any property is written, and a set-but-null reference
            // property throws ArgumentNullException. DueDate and Milestone are not among them.
            if (createPullRequestOption.AssigneeOption.IsSet && createPullRequestOption.Assignee == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Assignee), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.AssigneesOption.IsSet && createPullRequestOption.Assignees == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Assignees), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.BaseOption.IsSet && createPullRequestOption.Base == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Base), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.BodyOption.IsSet && createPullRequestOption.Body == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Body), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.HeadOption.IsSet && createPullRequestOption.Head == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Head), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.LabelsOption.IsSet && createPullRequestOption.Labels == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Labels), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.ReviewersOption.IsSet && createPullRequestOption.Reviewers == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Reviewers), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.TeamReviewersOption.IsSet && createPullRequestOption.TeamReviewers == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.TeamReviewers), "Property is required for class CreatePullRequestOption.");

            if (createPullRequestOption.TitleOption.IsSet && createPullRequestOption.Title == null)
                throw new ArgumentNullException(nameof(createPullRequestOption.Title), "Property is required for class CreatePullRequestOption.");

            // From here each set property is written in a fixed order and each unset one is left
            // out, so an instance whose options are all unset serializes as {}.
            if (createPullRequestOption.AssigneeOption.IsSet)
                writer.WriteString("assignee", createPullRequestOption.Assignee);

            if (createPullRequestOption.AssigneesOption.IsSet)
            {
                writer.WritePropertyName("assignees");
                // The list goes through jsonSerializerOptions, so converters and encoder settings
                // registered there apply to the array.
                JsonSerializer.Serialize(writer, createPullRequestOption.Assignees, jsonSerializerOptions);
            }
            if (createPullRequestOption.BaseOption.IsSet)
                writer.WriteString("base", createPullRequestOption.Base);

            if (createPullRequestOption.BodyOption.IsSet)
                writer.WriteString("body", createPullRequestOption.Body);

            if (createPullRequestOption.DueDateOption.IsSet)
                writer.WriteString("due_date", createPullRequestOption.DueDateOption.Value!.Value!.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (createPullRequestOption.HeadOption.IsSet)
                writer.WriteString("head", createPullRequestOption.Head);

            if (createPullRequestOption.LabelsOption.IsSet)
            {
                writer.WritePropertyName("labels");
                // Label ids are written as a JSON array of numbers through the same options.
                JsonSerializer.Serialize(writer, createPullRequestOption.Labels, jsonSerializerOptions);
            }
            if (createPullRequestOption.MilestoneOption.IsSet)
                writer.WriteNumber("milestone", createPullRequestOption.MilestoneOption.Value!.Value!);

            if (createPullRequestOption.ReviewersOption.IsSet)
            {
                writer.WritePropertyName("reviewers");
                JsonSerializer.Serialize(writer, createPullRequestOption.Reviewers, jsonSerializerOptions);
            }
            if (createPullRequestOption.TeamReviewersOption.IsSet)
            {
                writer.WritePropertyName("team_reviewers");
                JsonSerializer.Serialize(writer, createPullRequestOption.TeamReviewers, jsonSerializerOptions);
            }
            // title is the last member, so the member order in the output is fixed whatever order
            // Read saw in the input.
            if (createPullRequestOption.TitleOption.IsSet)
                writer.WriteString("title", createPullRequestOption.Title);
        }
    }
}
