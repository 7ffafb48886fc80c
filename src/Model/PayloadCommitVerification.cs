/*
 * Maps a commit's signature-verification record (a verified flag, reason, signature, signer and
 * payload) between JSON and a model object. Each value is held in a Client.Option, so the code can
 * tell a property that was never given apart from one that was set. Setting a property through its
 * setter also marks it as given. The converter's Read collects the top-level properties into
 * options, rejects any that were given as null, and passes them to the constructor. Write emits
 * only the given properties. The nested signer is read and written through JsonSerializer with the
 * caller's options.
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
/// PayloadCommitVerification represents the GPG verification of a commit
/// </summary>
public partial class PayloadCommitVerification : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PayloadCommitVerification" /> class.
    /// </summary>
    /// <param name="verified">verified</param>
    /// <param name="reason">reason</param>
    /// <param name="signature">signature</param>
    /// <param name="signer">signer</param>
    /// <param name="payload">payload</param>
    [JsonConstructor]
    public PayloadCommitVerification(Client.Option<bool?> verified = default, Client.Option<string> reason = default, Client.Option<string> signature = default, Client.Option<PayloadUser> signer = default, Client.Option<string> payload = default)
    {
        // The options are stored as given, with no null checks. Nulls are rejected only by the
        // converter, when reading or writing.
        VerifiedOption = verified;
        ReasonOption = reason;
        SignatureOption = signature;
        SignerOption = signer;
        PayloadOption = payload;
    }

    /// <summary>
    /// Used to track the state of Verified
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> VerifiedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Verified
    /// </summary>
    [JsonPropertyName("verified")]
    public bool? Verified { get { return this.VerifiedOption; } set { this.VerifiedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Reason
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ReasonOption { get; private set; }

    /// <summary>
    /// Gets or Sets Reason
    /// </summary>
    [JsonPropertyName("reason")]
    public string Reason { get { return this.ReasonOption; } set { this.ReasonOption = new(value); } }

    /// <summary>
    /// Used to track the state of Signature
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> SignatureOption { get; private set; }

    /// <summary>
    /// Gets or Sets Signature
    /// </summary>
    [JsonPropertyName("signature")]
    public string Signature { get { return this.SignatureOption; } set { this.SignatureOption = new(value); } }

    /// <summary>
    /// Used to track the state of Signer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadUser> SignerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Signer
    /// </summary>
    [JsonPropertyName("signer")]
    public PayloadUser Signer { get { return this.SignerOption; } set { this.SignerOption = new(value); } }

    /// <summary>
    /// Used to track the state of Payload
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PayloadOption { get; private set; }

    /// <summary>
    /// Gets or Sets Payload
    /// </summary>
    [JsonPropertyName("payload")]
    public string Payload { get { return this.PayloadOption; } set { this.PayloadOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each value is appended through its property. A null appends nothing, so an unset field
        // prints as an empty label, such as "  Reason: ". Signer is appended through its own
        // ToString, which nests its text inside this one.
        StringBuilder sb = new StringBuilder();
        sb.Append("class PayloadCommitVerification {\n");
        sb.Append("  Verified: ").Append(Verified).Append("\n");
        sb.Append("  Reason: ").Append(Reason).Append("\n");
        sb.Append("  Signature: ").Append(Signature).Append("\n");
        sb.Append("  Signer: ").Append(Signer).Append("\n");
        sb.Append("  Payload: ").Append(Payload).Append("\n");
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
        // No rules are checked, so validating any instance yields no results.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="PayloadCommitVerification" />
/// </summary>
public class PayloadCommitVerificationJsonConverter : JsonConverter<PayloadCommitVerification>
{
    /// <summary>
    /// Deserializes json to <see cref="PayloadCommitVerification" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PayloadCommitVerification Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth is recorded so the loop can find this value's own closing token and
        // match only direct children. For a top-level object at depth 0, its property names sit at
        // depth 1, and names inside a nested object sit at depth 2, where they are ignored.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted. A bare string, number or null token makes
        // Read throw JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<bool?> verified = default;
        Client.Option<string> reason = default;
        Client.Option<string> signature = default;
        Client.Option<PayloadUser> signer = default;
        Client.Option<string> payload = default;

        // The loop ends at the closing token whose depth equals the starting depth, so closing
        // tokens of nested values do not end it early.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // The depth test keeps property names inside nested or unknown objects from being
            // taken as this object's fields.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the property name onto its value token, which each
                // case below reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "verified":
                        // A JSON null is stored as a set option holding null, and the check after
                        // the loop rejects it. Any token other than a boolean or null makes
                        // GetBoolean throw InvalidOperationException.
                        verified = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "reason":
                        // For a JSON null, GetString returns null and the option is still set. For
                        // a number or boolean token, it throws InvalidOperationException.
                        reason = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "signature":
                        signature = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "signer":
                        // Deserializing from the reader consumes the whole nested value and leaves
                        // the reader on its end token. The outer loop then goes on with the next
                        // sibling property.
                        signer = new Client.Option<PayloadUser>(JsonSerializer.Deserialize<PayloadUser>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "payload":
                        payload = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // An unknown property's value is not skipped. If it is an object or array, the
                    // loop walks through its tokens, and the depth checks keep them from matching.
                    default:
                        break;
                }
            }
        }

        // A property that is absent passes these checks. Only an explicit JSON null fails, with
        // ArgumentNullException rather than JsonException. For example, {"reason": null} throws
        // here, while {} yields an instance with no values set.
        if (verified.IsSet && verified.Value == null)
            throw new ArgumentNullException(nameof(verified), "Property is not nullable for class PayloadCommitVerification.");

        if (reason.IsSet && reason.Value == null)
            throw new ArgumentNullException(nameof(reason), "Property is not nullable for class PayloadCommitVerification.");

        if (signature.IsSet && signature.Value == null)
            throw new ArgumentNullException(nameof(signature), "Property is not nullable for class PayloadCommitVerification.");

        if (signer.IsSet && signer.Value == null)
            throw new ArgumentNullException(nameof(signer), "Property is not nullable for class PayloadCommitVerification.");

        if (payload.IsSet && payload.Value == null)
            throw new ArgumentNullException(nameof(payload), "Property is not nullable for class PayloadCommitVerification.");

        // Options left at their default, because their property never appeared, reach the
        // constructor unchanged.
        return new PayloadCommitVerification(verified, reason, signature, signer, payload);
    }

    /// <summary>
    /// Serializes a <see cref="PayloadCommitVerification" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadCommitVerification"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PayloadCommitVerification payloadCommitVerification, JsonSerializerOptions jsonSerializerOptions)
    {
        // The object braces are written here, around the fields that WriteProperties emits.
        writer.WriteStartObject();

        // WriteProperties is public, so it can also add these fields to an object that a caller
        // has already opened.
        WriteProperties(writer, payloadCommitVerification, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PayloadCommitVerification" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadCommitVerification"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PayloadCommitVerification payloadCommitVerification, JsonSerializerOptions jsonSerializerOptions)
    {
        // A property that was set to null through its setter is rejected before anything is
        // written. Verified has no such check: a set null Verified throws
        // InvalidOperationException from Value at the WriteBoolean call.
        if (payloadCommitVerification.ReasonOption.IsSet && payloadCommitVerification.Reason == null)
            throw new ArgumentNullException(nameof(payloadCommitVerification.Reason), "Property is required for class PayloadCommitVerification.");

        if (payloadCommitVerification.SignatureOption.IsSet && payloadCommitVerification.Signature == null)
            throw new ArgumentNullException(nameof(payloadCommitVerification.Signature), "Property is required for class PayloadCommitVerification.");

        if (payloadCommitVerification.SignerOption.IsSet && payloadCommitVerification.Signer == null)
            throw new ArgumentNullException(nameof(payloadCommitVerification.Signer), "Property is required for class PayloadCommitVerification.");

        if (payloadCommitVerification.PayloadOption.IsSet && payloadCommitVerification.Payload == null)
            throw new ArgumentNullException(nameof(payloadCommitVerification.Payload), "Property is required for class PayloadCommitVerification.");

        // Fields are written in a fixed order, each only when its option is set. An instance with
        // only Verified = true and Reason = "valid" writes {"verified":true,"reason":"valid"}.
        if (payloadCommitVerification.VerifiedOption.IsSet)
            writer.WriteBoolean("verified", payloadCommitVerification.VerifiedOption.Value!.Value);

        if (payloadCommitVerification.ReasonOption.IsSet)
            writer.WriteString("reason", payloadCommitVerification.Reason);

        if (payloadCommitVerification.SignatureOption.IsSet)
            writer.WriteString("signature", payloadCommitVerification.Signature);

        if (payloadCommitVerification.SignerOption.IsSet)
        {
            writer.WritePropertyName("signer");
            // The same options are passed on, so the signer is written with whatever converters
            // and settings the caller's serializer uses.
            JsonSerializer.Serialize(writer, payloadCommitVerification.Signer, jsonSerializerOptions);
        }

        if (payloadCommitVerification.PayloadOption.IsSet)
            writer.WriteString("payload", payloadCommitVerification.Payload);
    }
}
