/*
 * Models a request object with a required armored public key and an optional armored signature,
 * and converts it to and from JSON under the keys armored_public_key and armored_signature. The
 * optional field is held in a Client.Option so the object records whether it was ever given. Read
 * notes which keys appeared, the constructor stores those Options, and WriteProperties emits
 * armored_signature only when its Option is set. Read rejects a missing or null public key and an
 * explicit null signature; WriteProperties rejects a null public key or a signature set to null.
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
/// CreateGPGKeyOption options create user GPG key
/// </summary>
public partial class CreateGPGKeyOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateGPGKeyOption" /> class.
    /// </summary>
    /// <param name="armoredPublicKey">armoredPublicKey</param>
    /// <param name="armoredSignature">armoredSignature</param>
    [JsonConstructor]
    public CreateGPGKeyOption(string armoredPublicKey, Client.Option<string> armoredSignature = default)
    {
        // The public key is stored without a null check; a null here only fails later, when
        // WriteProperties runs.
        ArmoredPublicKey = armoredPublicKey;
        // Leaving the argument at its default keeps the signature unset, so serialization omits
        // armored_signature; Read passes its own Option so a key present in the input stays marked
        // as set.
        ArmoredSignatureOption = armoredSignature;
    }

    /// <summary>
    /// Gets or Sets ArmoredPublicKey
    /// </summary>
    [JsonPropertyName("armored_public_key")]
    public string ArmoredPublicKey { get; set; }

    /// <summary>
    /// Used to track the state of ArmoredSignature
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ArmoredSignatureOption { get; private set; }

    /// <summary>
    /// Gets or Sets ArmoredSignature
    /// </summary>
    [JsonPropertyName("armored_signature")]
    public string ArmoredSignature { get { return this.ArmoredSignatureOption; } set { this.ArmoredSignatureOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // A null value appends nothing after its label, so an empty line can mean either null or
        // an empty string.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateGPGKeyOption {\n");
        sb.Append("  ArmoredPublicKey: ").Append(ArmoredPublicKey).Append("\n");
        sb.Append("  ArmoredSignature: ").Append(ArmoredSignature).Append("\n");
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
        // No rules are declared, so any caller of Validate gets an empty sequence; the required
        // and non-null checks live only in the JSON converter below.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateGPGKeyOption" />
/// </summary>
public class CreateGPGKeyOptionJsonConverter : JsonConverter<CreateGPGKeyOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateGPGKeyOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateGPGKeyOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth bounds the loop: properties of this object sit one level deeper, and
        // only an end token back at this depth closes it, so a nested object inside an unknown key
        // cannot end the read early.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other token, such as a bare string or null, is rejected before anything is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Both start unset; after the loop, unset means the key never appeared, and set with a
        // null value means it appeared as JSON null.
        Client.Option<string> armoredPublicKey = default;
        Client.Option<string> armoredSignature = default;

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
                    case "armored_public_key":
                        // GetString returns null for a JSON null, which the checks below reject,
                        // and throws for a number or boolean token; if a key repeats, the last
                        // value wins.
                        armoredPublicKey = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "armored_signature":
                        armoredSignature = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored, and their nested tokens are read past by the outer
                    // loop because the depth checks never match them.
                    default:
                        break;
                }
            }
        }

        // A missing required key raises ArgumentException rather than JsonException.
        if (!armoredPublicKey.IsSet)
            throw new ArgumentException("Property is required for class CreateGPGKeyOption.", nameof(armoredPublicKey));

        // For example, {"armored_public_key": null} passes the presence check above but fails
        // here.
        if (armoredPublicKey.IsSet && armoredPublicKey.Value == null)
            throw new ArgumentNullException(nameof(armoredPublicKey), "Property is not nullable for class CreateGPGKeyOption.");

        if (armoredSignature.IsSet && armoredSignature.Value == null)
            throw new ArgumentNullException(nameof(armoredSignature), "Property is not nullable for class CreateGPGKeyOption.");

        // Passing the Option rather than its value carries the set or unset state into the new
        // object.
        return new CreateGPGKeyOption(armoredPublicKey.Value!, armoredSignature);
    }

    /// <summary>
    /// Serializes a <see cref="CreateGPGKeyOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createGPGKeyOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateGPGKeyOption createGPGKeyOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createGPGKeyOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateGPGKeyOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createGPGKeyOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateGPGKeyOption createGPGKeyOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // The checks run before any property is written, so a failed check leaves no property
        // output.
        if (createGPGKeyOption.ArmoredPublicKey == null)
            throw new ArgumentNullException(nameof(createGPGKeyOption.ArmoredPublicKey), "Property is required for class CreateGPGKeyOption.");

        // A signature counts as set even when it was assigned null through the ArmoredSignature
        // setter, which wraps any value in a new Option; that case is rejected here instead of
        // being written as JSON null.
        if (createGPGKeyOption.ArmoredSignatureOption.IsSet && createGPGKeyOption.ArmoredSignature == null)
            throw new ArgumentNullException(nameof(createGPGKeyOption.ArmoredSignature), "Property is required for class CreateGPGKeyOption.");

        writer.WriteString("armored_public_key", createGPGKeyOption.ArmoredPublicKey);

        // An unset signature is left out entirely rather than written as null.
        if (createGPGKeyOption.ArmoredSignatureOption.IsSet)
            writer.WriteString("armored_signature", createGPGKeyOption.ArmoredSignature);
    }
}
