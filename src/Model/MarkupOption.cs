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
/// MarkupOption markup options
/// </summary>
public partial class MarkupOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MarkupOption" /> class.
    /// </summary>
    /// <param name="context">context</param>
    /// <param name="filePath">filePath</param>
    /// <param name="mode">mode</param>
    /// <param name="text">text</param>
    /// <param name="wiki">wiki</param>
    [JsonConstructor]
    public MarkupOption(Client.Option<string> context = default, Client.Option<string> filePath = default, Client.Option<string> mode = default, Client.Option<string> text = default, Client.Option<bool?> wiki = default)
    {
        ContextOption = context;
        FilePathOption = filePath;
        ModeOption = mode;
        TextOption = text;
        WikiOption = wiki;
    }

    /// <summary>
    /// Used to track the state of Context
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContextOption { get; private set; }

    /// <summary>
    /// Gets or Sets Context
    /// </summary>
    [JsonPropertyName("Context")]
    public string Context { get { return this.ContextOption; } set { this.ContextOption = new(value); } }

    /// <summary>
    /// Used to track the state of FilePath
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FilePathOption { get; private set; }

    /// <summary>
    /// Gets or Sets FilePath
    /// </summary>
    [JsonPropertyName("FilePath")]
    public string FilePath { get { return this.FilePathOption; } set { this.FilePathOption = new(value); } }

    /// <summary>
    /// Used to track the state of Mode
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ModeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Mode
    /// </summary>
    [JsonPropertyName("Mode")]
    public string Mode { get { return this.ModeOption; } set { this.ModeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Text
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TextOption { get; private set; }

    /// <summary>
    /// Gets or Sets Text
    /// </summary>
    [JsonPropertyName("Text")]
    public string Text { get { return this.TextOption; } set { this.TextOption = new(value); } }

    /// <summary>
    /// Used to track the state of Wiki
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> WikiOption { get; private set; }

    /// <summary>
    /// Gets or Sets Wiki
    /// </summary>
    [JsonPropertyName("Wiki")]
    public bool? Wiki { get { return this.WikiOption; } set { this.WikiOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class MarkupOption {\n");
        sb.Append("  Context: ").Append(Context).Append("\n");
        sb.Append("  FilePath: ").Append(FilePath).Append("\n");
        sb.Append("  Mode: ").Append(Mode).Append("\n");
        sb.Append("  Text: ").Append(Text).Append("\n");
        sb.Append("  Wiki: ").Append(Wiki).Append("\n");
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
