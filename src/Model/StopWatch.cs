/*
 * Models a stopwatch record and converts it to and from JSON. StopWatch keeps each field in a
 * Client.Option so that a field absent from the input can be told apart from one that was read,
 * and its public properties read and replace those options. StopWatchJsonConverter.Read walks the
 * reader token by token, gathers top-level fields into local options and builds the instance
 * through the constructor. Write opens an object, lets WriteProperties emit only the options that
 * are set, then closes it. The static CreatedFormat is shared by every write of Created.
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
/// StopWatch represents a running stopwatch
/// </summary>
public partial class StopWatch : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StopWatch" /> class.
    /// </summary>
    /// <param name="created">created</param>
    /// <param name="seconds">seconds</param>
    /// <param name="issueIndex">issueIndex</param>
    /// <param name="issueTitle">issueTitle</param>
    /// <param name="repoOwnerName">repoOwnerName</param>
    /// <param name="repoName">repoName</param>
    [JsonConstructor]
    public StopWatch(Client.Option<DateTime?> created = default, Client.Option<long?> seconds = default, Client.Option<long?> issueIndex = default, Client.Option<string> issueTitle = default, Client.Option<string> repoOwnerName = default, Client.Option<string> repoName = default)
    {
        // Options are stored exactly as passed; a parameter left out stays at its default option,
        // which is what Read relies on for fields missing from the JSON.
        CreatedOption = created;
        SecondsOption = seconds;
        IssueIndexOption = issueIndex;
        IssueTitleOption = issueTitle;
        RepoOwnerNameOption = repoOwnerName;
        RepoNameOption = repoName;
    }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Seconds
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SecondsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Seconds
    /// </summary>
    [JsonPropertyName("seconds")]
    public long? Seconds { get { return this.SecondsOption; } set { this.SecondsOption = new(value); } }

    /// <summary>
    /// Used to track the state of IssueIndex
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IssueIndexOption { get; private set; }

    /// <summary>
    /// Gets or Sets IssueIndex
    /// </summary>
    [JsonPropertyName("issue_index")]
    public long? IssueIndex { get { return this.IssueIndexOption; } set { this.IssueIndexOption = new(value); } }

    /// <summary>
    /// Used to track the state of IssueTitle
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IssueTitleOption { get; private set; }

    /// <summary>
    /// Gets or Sets IssueTitle
    /// </summary>
    [JsonPropertyName("issue_title")]
    public string IssueTitle { get { return this.IssueTitleOption; } set { this.IssueTitleOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoOwnerName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RepoOwnerNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoOwnerName
    /// </summary>
    [JsonPropertyName("repo_owner_name")]
    public string RepoOwnerName { get { return this.RepoOwnerNameOption; } set { this.RepoOwnerNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RepoNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoName
    /// </summary>
    [JsonPropertyName("repo_name")]
    public string RepoName { get { return this.RepoNameOption; } set { this.RepoNameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Nullable values that are null append nothing, so a missing field shows as an empty
        // label; Created is printed with the current culture's default DateTime format, not
        // CreatedFormat.
        StringBuilder sb = new StringBuilder();
        sb.Append("class StopWatch {\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Seconds: ").Append(Seconds).Append("\n");
        sb.Append("  IssueIndex: ").Append(IssueIndex).Append("\n");
        sb.Append("  IssueTitle: ").Append(IssueTitle).Append("\n");
        sb.Append("  RepoOwnerName: ").Append(RepoOwnerName).Append("\n");
        sb.Append("  RepoName: ").Append(RepoName).Append("\n");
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
        // No rules are checked, so validating a StopWatch yields no errors.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="StopWatch" />
/// </summary>
public class StopWatchJsonConverter : JsonConverter<StopWatch>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="StopWatch" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override StopWatch Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop ends only at the closing token at this same depth,
        // and only property names exactly one level deeper are read as fields.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything but an object or array start, such as a bare null or a scalar, is rejected
        // before any token is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // For an array start the loop still runs to the matching end, but property names inside
        // its elements sit at least two levels deeper, so an array yields a StopWatch with every
        // option left at its default.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> created = default;
        Client.Option<long?> seconds = default;
        Client.Option<long?> issueIndex = default;
        Client.Option<string> issueTitle = default;
        Client.Option<string> repoOwnerName = default;
        Client.Option<string> repoName = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Example: in {"x":{"seconds":5}} the reader starts at depth 0 and "x" is at depth 1,
            // so it is read, but the inner "seconds" is at depth 2 and is skipped, so nested
            // objects under unknown names never overwrite fields.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the name to its value so each case below reads the value token; a
                // repeated name overwrites the earlier option, so the last occurrence wins.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "created":
                        // A JSON null becomes an option wrapping null, which the checks after the
                        // loop turn into an ArgumentNullException; other values go through
                        // JsonSerializer, so converters and options supplied by the caller apply
                        // to the date.
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "seconds":
                        // GetInt64 throws if the value is not a number or does not fit in a long,
                        // for example a fractional 1.5.
                        seconds = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "issue_index":
                        issueIndex = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "issue_title":
                        // GetString returns null for a JSON null, and the null-forgiving operator
                        // does not stop it, so a null title reaches the check after the loop; a
                        // number or other non-string token makes GetString throw.
                        issueTitle = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repo_owner_name":
                        repoOwnerName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repo_name":
                        repoName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown names are not skipped here; the loop reads through their values
                    // token by token and the depth test keeps their contents out.
                    default:
                        break;
                }
            }
        }

        // Every field is optional but not nullable: absent fields pass, while an explicit JSON
        // null for any of the six throws ArgumentNullException naming the local variable rather
        // than the JSON key.
        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class StopWatch.");

        if (seconds.IsSet && seconds.Value == null)
            throw new ArgumentNullException(nameof(seconds), "Property is not nullable for class StopWatch.");

        if (issueIndex.IsSet && issueIndex.Value == null)
            throw new ArgumentNullException(nameof(issueIndex), "Property is not nullable for class StopWatch.");

        if (issueTitle.IsSet && issueTitle.Value == null)
            throw new ArgumentNullException(nameof(issueTitle), "Property is not nullable for class StopWatch.");

        if (repoOwnerName.IsSet && repoOwnerName.Value == null)
            throw new ArgumentNullException(nameof(repoOwnerName), "Property is not nullable for class StopWatch.");

        if (repoName.IsSet && repoName.Value == null)
            throw new ArgumentNullException(nameof(repoName), "Property is not nullable for class StopWatch.");

        // Options are handed over unchanged, so fields absent from the JSON stay unset on the
        // result.
        return new StopWatch(created, seconds, issueIndex, issueTitle, repoOwnerName, repoName);
    }

    /// <summary>
    /// Serializes a <see cref="StopWatch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="stopWatch"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, StopWatch stopWatch, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties adds only the members, so the same method can fill an object opened
        // elsewhere; Write supplies the braces around it.
        WriteProperties(writer, stopWatch, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="StopWatch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="stopWatch"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, StopWatch stopWatch, JsonSerializerOptions jsonSerializerOptions)
    {
        // Only the three string fields are checked for null, and before anything is written, so a
        // null string set through its property throws before any member is output.
        if (stopWatch.IssueTitleOption.IsSet && stopWatch.IssueTitle == null)
            throw new ArgumentNullException(nameof(stopWatch.IssueTitle), "Property is required for class StopWatch.");

        if (stopWatch.RepoOwnerNameOption.IsSet && stopWatch.RepoOwnerName == null)
            throw new ArgumentNullException(nameof(stopWatch.RepoOwnerName), "Property is required for class StopWatch.");

        if (stopWatch.RepoNameOption.IsSet && stopWatch.RepoName == null)
            throw new ArgumentNullException(nameof(stopWatch.RepoName), "Property is required for class StopWatch.");

        // Nullable value fields have no check above; if one was set to null, .Value on the
        // nullable throws InvalidOperationException, possibly after earlier members were written.
        // Dates use the static CreatedFormat with the invariant culture, whose K specifier writes
        // Z for UTC values, an offset for local ones and nothing for unspecified ones.
        if (stopWatch.CreatedOption.IsSet)
            writer.WriteString("created", stopWatch.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        // Numbers are written as JSON integers, matching the GetInt64 reads in Read.
        if (stopWatch.SecondsOption.IsSet)
            writer.WriteNumber("seconds", stopWatch.SecondsOption.Value!.Value);

        if (stopWatch.IssueIndexOption.IsSet)
            writer.WriteNumber("issue_index", stopWatch.IssueIndexOption.Value!.Value);

        // Each field is written only when its option is set, so an unset field is left out rather
        // than written as null.
        if (stopWatch.IssueTitleOption.IsSet)
            writer.WriteString("issue_title", stopWatch.IssueTitle);

        if (stopWatch.RepoOwnerNameOption.IsSet)
            writer.WriteString("repo_owner_name", stopWatch.RepoOwnerName);

        // Keys match the names Read switches on, so a written StopWatch reads back with the same
        // fields set.
        if (stopWatch.RepoNameOption.IsSet)
            writer.WriteString("repo_name", stopWatch.RepoName);
    }
}
