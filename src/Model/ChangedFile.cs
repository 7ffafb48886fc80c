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
/// ChangedFile store information about files affected by the pull request
/// </summary>
public partial class ChangedFile : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ChangedFile" /> class.
    /// </summary>
    /// <param name="additions">additions</param>
    /// <param name="changes">changes</param>
    /// <param name="contentsUrl">contentsUrl</param>
    /// <param name="deletions">deletions</param>
    /// <param name="filename">filename</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="previousFilename">previousFilename</param>
    /// <param name="rawUrl">rawUrl</param>
    /// <param name="status">status</param>
    [JsonConstructor]
    public ChangedFile(Client.Option<long?> additions = default, Client.Option<long?> changes = default, Client.Option<string> contentsUrl = default, Client.Option<long?> deletions = default, Client.Option<string> filename = default, Client.Option<string> htmlUrl = default, Client.Option<string> previousFilename = default, Client.Option<string> rawUrl = default, Client.Option<string> status = default)
    {
        AdditionsOption = additions;
        ChangesOption = changes;
        ContentsUrlOption = contentsUrl;
        DeletionsOption = deletions;
        FilenameOption = filename;
        HtmlUrlOption = htmlUrl;
        PreviousFilenameOption = previousFilename;
        RawUrlOption = rawUrl;
        StatusOption = status;
    }

    /// <summary>
    /// Used to track the state of Additions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> AdditionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Additions
    /// </summary>
    [JsonPropertyName("additions")]
    public long? Additions { get { return this.AdditionsOption; } set { this.AdditionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Changes
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ChangesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Changes
    /// </summary>
    [JsonPropertyName("changes")]
    public long? Changes { get { return this.ChangesOption; } set { this.ChangesOption = new(value); } }

    /// <summary>
    /// Used to track the state of ContentsUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContentsUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ContentsUrl
    /// </summary>
    [JsonPropertyName("contents_url")]
    public string ContentsUrl { get { return this.ContentsUrlOption; } set { this.ContentsUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Deletions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> DeletionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Deletions
    /// </summary>
    [JsonPropertyName("deletions")]
    public long? Deletions { get { return this.DeletionsOption; } set { this.DeletionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Filename
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FilenameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Filename
    /// </summary>
    [JsonPropertyName("filename")]
    public string Filename { get { return this.FilenameOption; } set { this.FilenameOption = new(value); } }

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
    /// Used to track the state of PreviousFilename
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PreviousFilenameOption { get; private set; }

    /// <summary>
    /// Gets or Sets PreviousFilename
    /// </summary>
    [JsonPropertyName("previous_filename")]
    public string PreviousFilename { get { return this.PreviousFilenameOption; } set { this.PreviousFilenameOption = new(value); } }

    /// <summary>
    /// Used to track the state of RawUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RawUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets RawUrl
    /// </summary>
    [JsonPropertyName("raw_url")]
    public string RawUrl { get { return this.RawUrlOption; } set { this.RawUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Status
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> StatusOption { get; private set; }

    /// <summary>
    /// Gets or Sets Status
    /// </summary>
    [JsonPropertyName("status")]
    public string Status { get { return this.StatusOption; } set { this.StatusOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ChangedFile {\n");
        sb.Append("  Additions: ").Append(Additions).Append("\n");
        sb.Append("  Changes: ").Append(Changes).Append("\n");
        sb.Append("  ContentsUrl: ").Append(ContentsUrl).Append("\n");
        sb.Append("  Deletions: ").Append(Deletions).Append("\n");
        sb.Append("  Filename: ").Append(Filename).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  PreviousFilename: ").Append(PreviousFilename).Append("\n");
        sb.Append("  RawUrl: ").Append(RawUrl).Append("\n");
        sb.Append("  Status: ").Append(Status).Append("\n");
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
