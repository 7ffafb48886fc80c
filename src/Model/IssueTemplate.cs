/*
 * Models an issue template as six optional values, four strings (about, file name, name, title)
 * plus a list of form fields for the body and a list of label strings, each held in a
 * Client.Option so an omitted key stays distinguishable from a supplied one. The converter's Read
 * scans the direct members of the current JSON object, fills the matching Options, refuses any key
 * whose value was JSON null, and passes all six to the constructor. Write wraps WriteProperties in
 * an object, and WriteProperties rejects set-but-null values and then emits only the set keys.
 * Body elements are read and written through JsonSerializer, so each IssueFormField goes through
 * whatever converter the supplied options resolve for it.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// IssueTemplate represents an issue template for a repository
/// </summary>
public partial class IssueTemplate : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueTemplate" /> class.
    /// </summary>
    /// <param name="about">about</param>
    /// <param name="body">body</param>
    /// <param name="fileName">fileName</param>
    /// <param name="labels">labels</param>
    /// <param name="name">name</param>
    /// <param name="title">title</param>
    [JsonConstructor]
    public IssueTemplate(Client.Option<string> about = default, Client.Option<List<IssueFormField>> body = default, Client.Option<string> fileName = default, Client.Option<List<string>> labels = default, Client.Option<string> name = default, Client.Option<string> title = default)
    {
        // Keeps each Option as passed, with no null checks; null handling happens only in the
        // converter.
        AboutOption = about;
        BodyOption = body;
        FileNameOption = fileName;
        LabelsOption = labels;
        NameOption = name;
        TitleOption = title;
    }

    /// <summary>
    /// Used to track the state of About
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> AboutOption { get; private set; }

    /// <summary>
    /// Gets or Sets About
    /// </summary>
    [JsonPropertyName("about")]
    public string About { get { return this.AboutOption; } set { this.AboutOption = new(value); } }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<IssueFormField>> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public List<IssueFormField> Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

    /// <summary>
    /// Used to track the state of FileName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FileNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets FileName
    /// </summary>
    [JsonPropertyName("file_name")]
    public string FileName { get { return this.FileNameOption; } set { this.FileNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Labels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> LabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Labels
    /// </summary>
    [JsonPropertyName("labels")]
    public List<string> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Name
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get { return this.NameOption; } set { this.NameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Title
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TitleOption { get; private set; }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get { return this.TitleOption; } set { this.TitleOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // The two lists print through List's inherited ToString, which gives the type name rather
        // than the items, so Body shows no field details here; a null string leaves the bare
        // label, as in "  Title: ".
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueTemplate {\n");
        sb.Append("  About: ").Append(About).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  FileName: ").Append(FileName).Append("\n");
        sb.Append("  Labels: ").Append(Labels).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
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
        // yield break yields an empty sequence, so IValidatableObject validation adds no errors
        // for this type.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="IssueTemplate" />
/// </summary>
public class IssueTemplateJsonConverter : JsonConverter<IssueTemplate>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueTemplate" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueTemplate Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Recorded so the loop can find the closing token at the same depth and accept only keys
        // one level deeper than the opening token.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any value other than an object or array start, such as a string or null token, fails
        // with JsonException before any further reading.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Locals start as the default Option and change only when their key is met; a key given
        // twice keeps its last value.
        Client.Option<string> about = default;
        Client.Option<List<IssueFormField>> body = default;
        Client.Option<string> fileName = default;
        Client.Option<List<string>> labels = default;
        Client.Option<string> name = default;
        Client.Option<string> title = default;

        // Nested content sits deeper, so it is never taken as a member of this object; for
        // {"name":"Bug","extra":{"name":"x"}} read as the top-level value, currentDepth is 0, the
        // inner "name" is at depth 2, and name stays "Bug".
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the key to its value, which each case then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "about":
                        // GetString returns null for a JSON null, which the checks after the loop
                        // reject, and throws InvalidOperationException for a non-string token such
                        // as a number.
                        about = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "body":
                        // Deserialize reads the whole array and leaves the reader on its closing
                        // bracket, so the next loop Read moves to the following key.
                        body = new Client.Option<List<IssueFormField>>(JsonSerializer.Deserialize<List<IssueFormField>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "file_name":
                        // The JSON key "file_name" feeds fileName; WriteProperties writes it back
                        // under the same key.
                        fileName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "labels":
                        // Label entries must be JSON strings for List<string> to deserialize; a
                        // JSON null for the whole array gives a null list that the check below
                        // rejects.
                        labels = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // A key present as JSON null is treated as an error, not as absent; for {"labels": null},
        // labels holds null, so the labels check throws ArgumentNullException with parameter name
        // "labels". The checks run in this order, so the first offending key is the one reported.
        if (about.IsSet && about.Value == null)
            throw new ArgumentNullException(nameof(about), "Property is not nullable for class IssueTemplate.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class IssueTemplate.");

        if (fileName.IsSet && fileName.Value == null)
            throw new ArgumentNullException(nameof(fileName), "Property is not nullable for class IssueTemplate.");

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels), "Property is not nullable for class IssueTemplate.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class IssueTemplate.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class IssueTemplate.");

        // Absent keys reach the constructor as default Options, so they stay distinguishable from
        // supplied ones on the built instance.
        return new IssueTemplate(about, body, fileName, labels, name, title);
    }

    /// <summary>
    /// Serializes a <see cref="IssueTemplate" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueTemplate"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueTemplate issueTemplate, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties runs between the braces; if it throws, the opening brace is already in
        // the writer's output.
        writer.WriteStartObject();

        WriteProperties(writer, issueTemplate, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueTemplate" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueTemplate"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueTemplate issueTemplate, JsonSerializerOptions jsonSerializerOptions)
    {
        // All six null checks finish before any key is written, so a set-but-null property throws
        // before this method has written anything.
        if (issueTemplate.AboutOption.IsSet && issueTemplate.About == null)
            throw new ArgumentNullException(nameof(issueTemplate.About), "Property is required for class IssueTemplate.");

        if (issueTemplate.BodyOption.IsSet && issueTemplate.Body == null)
            throw new ArgumentNullException(nameof(issueTemplate.Body), "Property is required for class IssueTemplate.");

        if (issueTemplate.FileNameOption.IsSet && issueTemplate.FileName == null)
            throw new ArgumentNullException(nameof(issueTemplate.FileName), "Property is required for class IssueTemplate.");

        if (issueTemplate.LabelsOption.IsSet && issueTemplate.Labels == null)
            throw new ArgumentNullException(nameof(issueTemplate.Labels), "Property is required for class IssueTemplate.");

        if (issueTemplate.NameOption.IsSet && issueTemplate.Name == null)
            throw new ArgumentNullException(nameof(issueTemplate.Name), "Property is required for class IssueTemplate.");

        if (issueTemplate.TitleOption.IsSet && issueTemplate.Title == null)
            throw new ArgumentNullException(nameof(issueTemplate.Title), "Property is required for class IssueTemplate.");

        // Keys are written in the fixed order about, body, file_name, labels, name, title,
        // regardless of the input order, and an unset Option leaves its key out.
        if (issueTemplate.AboutOption.IsSet)
            writer.WriteString("about", issueTemplate.About);

        if (issueTemplate.BodyOption.IsSet)
        {
            writer.WritePropertyName("body");
            // The list is serialized with the caller's options, so how each IssueFormField is
            // written depends on the converter those options resolve.
            JsonSerializer.Serialize(writer, issueTemplate.Body, jsonSerializerOptions);
        }

        if (issueTemplate.FileNameOption.IsSet)
            writer.WriteString("file_name", issueTemplate.FileName);

        if (issueTemplate.LabelsOption.IsSet)
        {
            writer.WritePropertyName("labels");
            JsonSerializer.Serialize(writer, issueTemplate.Labels, jsonSerializerOptions);
        }

        if (issueTemplate.NameOption.IsSet)
            writer.WriteString("name", issueTemplate.Name);

        if (issueTemplate.TitleOption.IsSet)
            writer.WriteString("title", issueTemplate.Title);
    }
}
