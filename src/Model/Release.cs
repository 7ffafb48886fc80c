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
/// Release represents a repository release
/// </summary>
public partial class Release : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Release" /> class.
    /// </summary>
    /// <param name="assets">assets</param>
    /// <param name="author">author</param>
    /// <param name="body">body</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="draft">draft</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="prerelease">prerelease</param>
    /// <param name="publishedAt">publishedAt</param>
    /// <param name="tagName">tagName</param>
    /// <param name="tarballUrl">tarballUrl</param>
    /// <param name="targetCommitish">targetCommitish</param>
    /// <param name="uploadUrl">uploadUrl</param>
    /// <param name="url">url</param>
    /// <param name="zipballUrl">zipballUrl</param>
    [JsonConstructor]
    public Release(Client.Option<List<Attachment>> assets = default, Client.Option<User> author = default, Client.Option<string> body = default, Client.Option<DateTime?> createdAt = default, Client.Option<bool?> draft = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<bool?> prerelease = default, Client.Option<DateTime?> publishedAt = default, Client.Option<string> tagName = default, Client.Option<string> tarballUrl = default, Client.Option<string> targetCommitish = default, Client.Option<string> uploadUrl = default, Client.Option<string> url = default, Client.Option<string> zipballUrl = default)
    {
        AssetsOption = assets;
        AuthorOption = author;
        BodyOption = body;
        CreatedAtOption = createdAt;
        DraftOption = draft;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        NameOption = name;
        PrereleaseOption = prerelease;
        PublishedAtOption = publishedAt;
        TagNameOption = tagName;
        TarballUrlOption = tarballUrl;
        TargetCommitishOption = targetCommitish;
        UploadUrlOption = uploadUrl;
        UrlOption = url;
        ZipballUrlOption = zipballUrl;
    }

    /// <summary>
    /// Used to track the state of Assets
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<Attachment>> AssetsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Assets
    /// </summary>
    [JsonPropertyName("assets")]
    public List<Attachment> Assets { get { return this.AssetsOption; } set { this.AssetsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public User Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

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
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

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
    /// Used to track the state of Prerelease
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PrereleaseOption { get; private set; }

    /// <summary>
    /// Gets or Sets Prerelease
    /// </summary>
    [JsonPropertyName("prerelease")]
    public bool? Prerelease { get { return this.PrereleaseOption; } set { this.PrereleaseOption = new(value); } }

    /// <summary>
    /// Used to track the state of PublishedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> PublishedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets PublishedAt
    /// </summary>
    [JsonPropertyName("published_at")]
    public DateTime? PublishedAt { get { return this.PublishedAtOption; } set { this.PublishedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of TagName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TagNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets TagName
    /// </summary>
    [JsonPropertyName("tag_name")]
    public string TagName { get { return this.TagNameOption; } set { this.TagNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of TarballUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TarballUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets TarballUrl
    /// </summary>
    [JsonPropertyName("tarball_url")]
    public string TarballUrl { get { return this.TarballUrlOption; } set { this.TarballUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of TargetCommitish
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TargetCommitishOption { get; private set; }

    /// <summary>
    /// Gets or Sets TargetCommitish
    /// </summary>
    [JsonPropertyName("target_commitish")]
    public string TargetCommitish { get { return this.TargetCommitishOption; } set { this.TargetCommitishOption = new(value); } }

    /// <summary>
    /// Used to track the state of UploadUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UploadUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets UploadUrl
    /// </summary>
    [JsonPropertyName("upload_url")]
    public string UploadUrl { get { return this.UploadUrlOption; } set { this.UploadUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of ZipballUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ZipballUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ZipballUrl
    /// </summary>
    [JsonPropertyName("zipball_url")]
    public string ZipballUrl { get { return this.ZipballUrlOption; } set { this.ZipballUrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Release {\n");
        sb.Append("  Assets: ").Append(Assets).Append("\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Draft: ").Append(Draft).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Prerelease: ").Append(Prerelease).Append("\n");
        sb.Append("  PublishedAt: ").Append(PublishedAt).Append("\n");
        sb.Append("  TagName: ").Append(TagName).Append("\n");
        sb.Append("  TarballUrl: ").Append(TarballUrl).Append("\n");
        sb.Append("  TargetCommitish: ").Append(TargetCommitish).Append("\n");
        sb.Append("  UploadUrl: ").Append(UploadUrl).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("  ZipballUrl: ").Append(ZipballUrl).Append("\n");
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
