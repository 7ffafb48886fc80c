/*
 * Holds six optional repository-wide boolean flags and converts them to and from JSON. Each flag
 * is stored as a Client.Option<bool?>, which keeps "never given" apart from "given", and the plain
 * property reads and writes through that Option. Any assignment through a property setter marks
 * the flag as set. The converter reads an object token by token and fills one Option for each
 * known top-level name. It rejects explicit JSON nulls and then builds the model through the
 * constructor. Writing emits only the flags whose Option is set, so an absent flag stays absent
 * after a round trip.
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
/// GeneralRepoSettings contains global repository settings exposed by API
/// </summary>
public partial class GeneralRepoSettings : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GeneralRepoSettings" /> class.
    /// </summary>
    /// <param name="httpGitDisabled">httpGitDisabled</param>
    /// <param name="lfsDisabled">lfsDisabled</param>
    /// <param name="migrationsDisabled">migrationsDisabled</param>
    /// <param name="mirrorsDisabled">mirrorsDisabled</param>
    /// <param name="starsDisabled">starsDisabled</param>
    /// <param name="timeTrackingDisabled">timeTrackingDisabled</param>
    [JsonConstructor]
    public GeneralRepoSettings(Client.Option<bool?> httpGitDisabled = default, Client.Option<bool?> lfsDisabled = default, Client.Option<bool?> migrationsDisabled = default, Client.Option<bool?> mirrorsDisabled = default, Client.Option<bool?> starsDisabled = default, Client.Option<bool?> timeTrackingDisabled = default)
    {
        // Options are stored exactly as passed, IsSet state included, so the converter can later
        // tell an omitted flag from one that was supplied.
        HttpGitDisabledOption = httpGitDisabled;
        LfsDisabledOption = lfsDisabled;
        MigrationsDisabledOption = migrationsDisabled;
        MirrorsDisabledOption = mirrorsDisabled;
        StarsDisabledOption = starsDisabled;
        TimeTrackingDisabledOption = timeTrackingDisabled;
    }

    /// <summary>
    /// Used to track the state of HttpGitDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HttpGitDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets HttpGitDisabled
    /// </summary>
    [JsonPropertyName("http_git_disabled")]
    public bool? HttpGitDisabled { get { return this.HttpGitDisabledOption; } set { this.HttpGitDisabledOption = new(value); } }

    /// <summary>
    /// Used to track the state of LfsDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> LfsDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets LfsDisabled
    /// </summary>
    [JsonPropertyName("lfs_disabled")]
    public bool? LfsDisabled { get { return this.LfsDisabledOption; } set { this.LfsDisabledOption = new(value); } }

    /// <summary>
    /// Used to track the state of MigrationsDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> MigrationsDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets MigrationsDisabled
    /// </summary>
    [JsonPropertyName("migrations_disabled")]
    public bool? MigrationsDisabled { get { return this.MigrationsDisabledOption; } set { this.MigrationsDisabledOption = new(value); } }

    /// <summary>
    /// Used to track the state of MirrorsDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> MirrorsDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets MirrorsDisabled
    /// </summary>
    [JsonPropertyName("mirrors_disabled")]
    public bool? MirrorsDisabled { get { return this.MirrorsDisabledOption; } set { this.MirrorsDisabledOption = new(value); } }

    /// <summary>
    /// Used to track the state of StarsDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> StarsDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets StarsDisabled
    /// </summary>
    [JsonPropertyName("stars_disabled")]
    public bool? StarsDisabled { get { return this.StarsDisabledOption; } set { this.StarsDisabledOption = new(value); } }

    /// <summary>
    /// Used to track the state of TimeTrackingDisabled
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> TimeTrackingDisabledOption { get; private set; }

    /// <summary>
    /// Gets or Sets TimeTrackingDisabled
    /// </summary>
    [JsonPropertyName("time_tracking_disabled")]
    public bool? TimeTrackingDisabled { get { return this.TimeTrackingDisabledOption; } set { this.TimeTrackingDisabledOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each flag is appended as a boxed bool?, so true prints as "True" and a null value
        // appends nothing. For example, a null flag gives a line such as "  LfsDisabled: " that
        // ends right after the colon.
        StringBuilder sb = new StringBuilder();
        sb.Append("class GeneralRepoSettings {\n");
        sb.Append("  HttpGitDisabled: ").Append(HttpGitDisabled).Append("\n");
        sb.Append("  LfsDisabled: ").Append(LfsDisabled).Append("\n");
        sb.Append("  MigrationsDisabled: ").Append(MigrationsDisabled).Append("\n");
        sb.Append("  MirrorsDisabled: ").Append(MirrorsDisabled).Append("\n");
        sb.Append("  StarsDisabled: ").Append(StarsDisabled).Append("\n");
        sb.Append("  TimeTrackingDisabled: ").Append(TimeTrackingDisabled).Append("\n");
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
        // The sequence is empty, so validation reports no errors for any combination of flags,
        // null ones included.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="GeneralRepoSettings" />
/// </summary>
public class GeneralRepoSettingsJsonConverter : JsonConverter<GeneralRepoSettings>
{
    /// <summary>
    /// Deserializes json to <see cref="GeneralRepoSettings" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GeneralRepoSettings Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is recorded so the loop can find its own closing token
        // and its direct children. If the object opens at depth 0, its property names sit at depth
        // 1, which is what the check below compares against.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only the start of an object or an array is accepted here; a number, string or null token
        // at this position throws JsonException before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // The starting token is kept so that only the matching end token, EndObject for an object
        // or EndArray for an array, stops the loop.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every local starts at default and stays that way if its name never appears. If a name
        // appears twice, the later value overwrites the earlier one.
        Client.Option<bool?> httpGitDisabled = default;
        Client.Option<bool?> lfsDisabled = default;
        Client.Option<bool?> migrationsDisabled = default;
        Client.Option<bool?> mirrorsDisabled = default;
        Client.Option<bool?> starsDisabled = default;
        Client.Option<bool?> timeTrackingDisabled = default;

        // The loop runs until the matching end token at the starting depth. If the reader runs out
        // of input first, Read returns false and the model is built from whatever was captured.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Names inside nested objects fail the depth test, so a nested "lfs_disabled" under
            // some other key is skipped rather than taken as a flag.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the property name onto its value token, which the
                // switch below then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "http_git_disabled":
                        // A JSON null is stored as set but null, so the checks after the loop can
                        // reject it. A token that is neither true nor false makes GetBoolean throw
                        // InvalidOperationException.
                        httpGitDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "lfs_disabled":
                        lfsDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "migrations_disabled":
                        migrationsDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "mirrors_disabled":
                        mirrorsDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "stars_disabled":
                        starsDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "time_tracking_disabled":
                        timeTrackingDisabled = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unknown names are ignored. Their value tokens, including any nested
                    // structure, are stepped over by later iterations of the outer loop.
                    default:
                        break;
                }
            }
        }

        // An explicit null for any flag throws ArgumentNullException named after the local
        // variable, while an absent flag passes. For example, {"lfs_disabled": null} throws with
        // parameter name "lfsDisabled".
        if (httpGitDisabled.IsSet && httpGitDisabled.Value == null)
            throw new ArgumentNullException(nameof(httpGitDisabled), "Property is not nullable for class GeneralRepoSettings.");

        if (lfsDisabled.IsSet && lfsDisabled.Value == null)
            throw new ArgumentNullException(nameof(lfsDisabled), "Property is not nullable for class GeneralRepoSettings.");

        if (migrationsDisabled.IsSet && migrationsDisabled.Value == null)
            throw new ArgumentNullException(nameof(migrationsDisabled), "Property is not nullable for class GeneralRepoSettings.");

        if (mirrorsDisabled.IsSet && mirrorsDisabled.Value == null)
            throw new ArgumentNullException(nameof(mirrorsDisabled), "Property is not nullable for class GeneralRepoSettings.");

        if (starsDisabled.IsSet && starsDisabled.Value == null)
            throw new ArgumentNullException(nameof(starsDisabled), "Property is not nullable for class GeneralRepoSettings.");

        if (timeTrackingDisabled.IsSet && timeTrackingDisabled.Value == null)
            throw new ArgumentNullException(nameof(timeTrackingDisabled), "Property is not nullable for class GeneralRepoSettings.");

        // The Options are passed through unchanged, so the model keeps which flags were present in
        // the JSON.
        return new GeneralRepoSettings(httpGitDisabled, lfsDisabled, migrationsDisabled, mirrorsDisabled, starsDisabled, timeTrackingDisabled);
    }

    /// <summary>
    /// Serializes a <see cref="GeneralRepoSettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generalRepoSettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GeneralRepoSettings generalRepoSettings, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes no braces itself, so the object is opened and closed here around
        // it. Because WriteProperties is public, it can also add these properties to an object the
        // caller has already started.
        writer.WriteStartObject();

        WriteProperties(writer, generalRepoSettings, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GeneralRepoSettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generalRepoSettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GeneralRepoSettings generalRepoSettings, JsonSerializerOptions jsonSerializerOptions)
    {
        // Unset flags are omitted entirely, and set flags are written in this fixed order. For
        // example, a model with only StarsDisabled = true produces {"stars_disabled":true}. A flag
        // set to null through its property is set with no value, so the inner .Value throws
        // InvalidOperationException. Callers should therefore assign only true or false, or leave
        // the flag unset.
        if (generalRepoSettings.HttpGitDisabledOption.IsSet)
            writer.WriteBoolean("http_git_disabled", generalRepoSettings.HttpGitDisabledOption.Value!.Value);

        if (generalRepoSettings.LfsDisabledOption.IsSet)
            writer.WriteBoolean("lfs_disabled", generalRepoSettings.LfsDisabledOption.Value!.Value);

        if (generalRepoSettings.MigrationsDisabledOption.IsSet)
            writer.WriteBoolean("migrations_disabled", generalRepoSettings.MigrationsDisabledOption.Value!.Value);

        if (generalRepoSettings.MirrorsDisabledOption.IsSet)
            writer.WriteBoolean("mirrors_disabled", generalRepoSettings.MirrorsDisabledOption.Value!.Value);

        if (generalRepoSettings.StarsDisabledOption.IsSet)
            writer.WriteBoolean("stars_disabled", generalRepoSettings.StarsDisabledOption.Value!.Value);

        // This is the last flag written, and nothing here validates the combination; any set true
        // or false values are written as they are.
        if (generalRepoSettings.TimeTrackingDisabledOption.IsSet)
            writer.WriteBoolean("time_tracking_disabled", generalRepoSettings.TimeTrackingDisabledOption.Value!.Value);
    }
}
