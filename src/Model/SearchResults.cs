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
/// SearchResults results of a successful repository search
/// </summary>
public partial class SearchResults : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SearchResults" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="ok">ok</param>
    [JsonConstructor]
    public SearchResults(Client.Option<List<Repository>> data = default, Client.Option<bool?> ok = default)
    {
        DataOption = data;
        OkOption = ok;
    }

    /// <summary>
    /// Used to track the state of Data
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<Repository>> DataOption { get; private set; }

    /// <summary>
    /// Gets or Sets Data
    /// </summary>
    [JsonPropertyName("data")]
    public List<Repository> Data { get { return this.DataOption; } set { this.DataOption = new(value); } }

    /// <summary>
    /// Used to track the state of Ok
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> OkOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ok
    /// </summary>
    [JsonPropertyName("ok")]
    public bool? Ok { get { return this.OkOption; } set { this.OkOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class SearchResults {\n");
        sb.Append("  Data: ").Append(Data).Append("\n");
        sb.Append("  Ok: ").Append(Ok).Append("\n");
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
/// A Json converter for type <see cref="SearchResults" />
/// </summary>
public class SearchResultsJsonConverter : JsonConverter<SearchResults>
{
    /// <summary>
    /// Deserializes json to <see cref="SearchResults" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override SearchResults Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<Repository>> data = default;
        Client.Option<bool?> ok = default;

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
                    case "data":
                        data = new Client.Option<List<Repository>>(JsonSerializer.Deserialize<List<Repository>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "ok":
                        ok = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (data.IsSet && data.Value == null)
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class SearchResults.");

        if (ok.IsSet && ok.Value == null)
            throw new ArgumentNullException(nameof(ok), "Property is not nullable for class SearchResults.");

        return new SearchResults(data, ok);
    }

    /// <summary>
    /// Serializes a <see cref="SearchResults" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="searchResults"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, SearchResults searchResults, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, searchResults, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="SearchResults" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="searchResults"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, SearchResults searchResults, JsonSerializerOptions jsonSerializerOptions)
    {
        if (searchResults.DataOption.IsSet && searchResults.Data == null)
            throw new ArgumentNullException(nameof(searchResults.Data), "Property is required for class SearchResults.");

        if (searchResults.DataOption.IsSet)
        {
            writer.WritePropertyName("data");
            JsonSerializer.Serialize(writer, searchResults.Data, jsonSerializerOptions);
        }

        if (searchResults.OkOption.IsSet)
            writer.WriteBoolean("ok", searchResults.OkOption.Value!.Value);
    }
}
