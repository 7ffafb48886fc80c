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
/// PullRequestMeta PR info if an issue is a PR
/// </summary>
public partial class PullRequestMeta : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PullRequestMeta" /> class.
    /// </summary>
    /// <param name="merged">merged</param>
    /// <param name="mergedAt">mergedAt</param>
    /// <param name="draft">draft</param>
    /// <param name="htmlUrl">htmlUrl</param>
    [JsonConstructor]
    public PullRequestMeta(Client.Option<bool?> merged = default, Client.Option<DateTime?> mergedAt = default, Client.Option<bool?> draft = default, Client.Option<string> htmlUrl = default)
    {
        MergedOption = merged;
        MergedAtOption = mergedAt;
        DraftOption = draft;
        HtmlUrlOption = htmlUrl;
    }

    /// <summary>
    /// Used to track the state of Merged
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> MergedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Merged
    /// </summary>
    [JsonPropertyName("merged")]
    public bool? Merged { get { return this.MergedOption; } set { this.MergedOption = new(value); } }

    /// <summary>
    /// Used to track the state of MergedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> MergedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets MergedAt
    /// </summary>
    [JsonPropertyName("merged_at")]
    public DateTime? MergedAt { get { return this.MergedAtOption; } set { this.MergedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of Draft
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> DraftOption { get; private set; }

    /// <summary>
    /// Gets or Sets Draft
    /// </summary>
    [JsonPropertyName("draft")]
    public bool? Draft { get { return this.DraftOption; } set { this.DraftOption = new(value); } }

    /// <summary>
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class PullRequestMeta {\n");
        sb.Append("  Merged: ").Append(Merged).Append("\n");
        sb.Append("  MergedAt: ").Append(MergedAt).Append("\n");
        sb.Append("  Draft: ").Append(Draft).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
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
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="PullRequestMeta" />
/// </summary>
public class PullRequestMetaJsonConverter : JsonConverter<PullRequestMeta>
{
    /// <summary>
    /// The format to use to serialize MergedAt
    /// </summary>
    public static string MergedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="PullRequestMeta" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PullRequestMeta Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<bool?> merged = default;
        Client.Option<DateTime?> mergedAt = default;
        Client.Option<bool?> draft = default;
        Client.Option<string> htmlUrl = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "merged":
                        merged = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "merged_at":
                        mergedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "draft":
                        draft = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (merged.IsSet && merged.Value == null)
            throw new ArgumentNullException(nameof(merged), "Property is not nullable for class PullRequestMeta.");

        if (draft.IsSet && draft.Value == null)
            throw new ArgumentNullException(nameof(draft), "Property is not nullable for class PullRequestMeta.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class PullRequestMeta.");

        return new PullRequestMeta(merged, mergedAt, draft, htmlUrl);
    }

    /// <summary>
    /// Serializes a <see cref="PullRequestMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pullRequestMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PullRequestMeta pullRequestMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, pullRequestMeta, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PullRequestMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pullRequestMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PullRequestMeta pullRequestMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        if (pullRequestMeta.HtmlUrlOption.IsSet && pullRequestMeta.HtmlUrl == null)
            throw new ArgumentNullException(nameof(pullRequestMeta.HtmlUrl), "Property is required for class PullRequestMeta.");

        if (pullRequestMeta.MergedOption.IsSet)
            writer.WriteBoolean("merged", pullRequestMeta.MergedOption.Value!.Value);

        if (pullRequestMeta.MergedAtOption.IsSet)
            if (pullRequestMeta.MergedAtOption.Value != null)
                writer.WriteString("merged_at", pullRequestMeta.MergedAtOption.Value!.Value.ToString(MergedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("merged_at");

        if (pullRequestMeta.DraftOption.IsSet)
            writer.WriteBoolean("draft", pullRequestMeta.DraftOption.Value!.Value);

        if (pullRequestMeta.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", pullRequestMeta.HtmlUrl);
    }
}
