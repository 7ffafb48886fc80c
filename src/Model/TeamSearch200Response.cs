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
/// TeamSearch200Response holds the teams found by a team search
/// </summary>
public partial class TeamSearch200Response : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TeamSearch200Response" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="ok">ok</param>
    [JsonConstructor]
    public TeamSearch200Response(Client.Option<List<Team>> data = default, Client.Option<bool?> ok = default)
    {
        DataOption = data;
        OkOption = ok;
    }

    /// <summary>
    /// Used to track the state of Data
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<Team>> DataOption { get; private set; }

    /// <summary>
    /// Gets or Sets Data
    /// </summary>
    [JsonPropertyName("data")]
    public List<Team> Data { get { return this.DataOption; } set { this.DataOption = new(value); } }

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
        sb.Append("class TeamSearch200Response {\n");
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
/// A Json converter for type <see cref="TeamSearch200Response" />
/// </summary>
public class TeamSearch200ResponseJsonConverter : JsonConverter<TeamSearch200Response>
{
    /// <summary>
    /// Deserializes json to <see cref="TeamSearch200Response" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override TeamSearch200Response Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<Team>> data = default;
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
                        data = new Client.Option<List<Team>>(JsonSerializer.Deserialize<List<Team>>(ref utf8JsonReader, jsonSerializerOptions));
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
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class TeamSearch200Response.");

        if (ok.IsSet && ok.Value == null)
            throw new ArgumentNullException(nameof(ok), "Property is not nullable for class TeamSearch200Response.");

        return new TeamSearch200Response(data, ok);
    }

    /// <summary>
    /// Serializes a <see cref="TeamSearch200Response" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="teamSearch200Response"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, TeamSearch200Response teamSearch200Response, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, teamSearch200Response, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="TeamSearch200Response" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="teamSearch200Response"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, TeamSearch200Response teamSearch200Response, JsonSerializerOptions jsonSerializerOptions)
    {
        if (teamSearch200Response.DataOption.IsSet && teamSearch200Response.Data == null)
            throw new ArgumentNullException(nameof(teamSearch200Response.Data), "Property is required for class TeamSearch200Response.");

        if (teamSearch200Response.DataOption.IsSet)
        {
            writer.WritePropertyName("data");
            JsonSerializer.Serialize(writer, teamSearch200Response.Data, jsonSerializerOptions);
        }

        if (teamSearch200Response.OkOption.IsSet)
            writer.WriteBoolean("ok", teamSearch200Response.OkOption.Value!.Value);
    }
}
