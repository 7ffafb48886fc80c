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
/// Branch represents a repository branch
/// </summary>
public partial class Branch : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Branch" /> class.
    /// </summary>
    /// <param name="commit">commit</param>
    /// <param name="effectiveBranchProtectionName">effectiveBranchProtectionName</param>
    /// <param name="enableStatusCheck">enableStatusCheck</param>
    /// <param name="name">name</param>
    /// <param name="varProtected">varProtected</param>
    /// <param name="requiredApprovals">requiredApprovals</param>
    /// <param name="statusCheckContexts">statusCheckContexts</param>
    /// <param name="userCanMerge">userCanMerge</param>
    /// <param name="userCanPush">userCanPush</param>
    [JsonConstructor]
    public Branch(Client.Option<PayloadCommit> commit = default, Client.Option<string> effectiveBranchProtectionName = default, Client.Option<bool?> enableStatusCheck = default, Client.Option<string> name = default, Client.Option<bool?> varProtected = default, Client.Option<long?> requiredApprovals = default, Client.Option<List<string>> statusCheckContexts = default, Client.Option<bool?> userCanMerge = default, Client.Option<bool?> userCanPush = default)
    {
        CommitOption = commit;
        EffectiveBranchProtectionNameOption = effectiveBranchProtectionName;
        EnableStatusCheckOption = enableStatusCheck;
        NameOption = name;
        ProtectedOption = varProtected;
        RequiredApprovalsOption = requiredApprovals;
        StatusCheckContextsOption = statusCheckContexts;
        UserCanMergeOption = userCanMerge;
        UserCanPushOption = userCanPush;
    }

    /// <summary>
    /// Used to track the state of Commit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadCommit> CommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commit
    /// </summary>
    [JsonPropertyName("commit")]
    public PayloadCommit Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

    /// <summary>
    /// Used to track the state of EffectiveBranchProtectionName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EffectiveBranchProtectionNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets EffectiveBranchProtectionName
    /// </summary>
    [JsonPropertyName("effective_branch_protection_name")]
    public string EffectiveBranchProtectionName { get { return this.EffectiveBranchProtectionNameOption; } set { this.EffectiveBranchProtectionNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of EnableStatusCheck
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> EnableStatusCheckOption { get; private set; }

    /// <summary>
    /// Gets or Sets EnableStatusCheck
    /// </summary>
    [JsonPropertyName("enable_status_check")]
    public bool? EnableStatusCheck { get { return this.EnableStatusCheckOption; } set { this.EnableStatusCheckOption = new(value); } }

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
    /// Used to track the state of Protected
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ProtectedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Protected
    /// </summary>
    [JsonPropertyName("protected")]
    public bool? Protected { get { return this.ProtectedOption; } set { this.ProtectedOption = new(value); } }

    /// <summary>
    /// Used to track the state of RequiredApprovals
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> RequiredApprovalsOption { get; private set; }

    /// <summary>
    /// Gets or Sets RequiredApprovals
    /// </summary>
    [JsonPropertyName("required_approvals")]
    public long? RequiredApprovals { get { return this.RequiredApprovalsOption; } set { this.RequiredApprovalsOption = new(value); } }

    /// <summary>
    /// Used to track the state of StatusCheckContexts
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> StatusCheckContextsOption { get; private set; }

    /// <summary>
    /// Gets or Sets StatusCheckContexts
    /// </summary>
    [JsonPropertyName("status_check_contexts")]
    public List<string> StatusCheckContexts { get { return this.StatusCheckContextsOption; } set { this.StatusCheckContextsOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserCanMerge
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> UserCanMergeOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserCanMerge
    /// </summary>
    [JsonPropertyName("user_can_merge")]
    public bool? UserCanMerge { get { return this.UserCanMergeOption; } set { this.UserCanMergeOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserCanPush
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> UserCanPushOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserCanPush
    /// </summary>
    [JsonPropertyName("user_can_push")]
    public bool? UserCanPush { get { return this.UserCanPushOption; } set { this.UserCanPushOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Branch {\n");
        sb.Append("  Commit: ").Append(Commit).Append("\n");
        sb.Append("  EffectiveBranchProtectionName: ").Append(EffectiveBranchProtectionName).Append("\n");
        sb.Append("  EnableStatusCheck: ").Append(EnableStatusCheck).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Protected: ").Append(Protected).Append("\n");
        sb.Append("  RequiredApprovals: ").Append(RequiredApprovals).Append("\n");
        sb.Append("  StatusCheckContexts: ").Append(StatusCheckContexts).Append("\n");
        sb.Append("  UserCanMerge: ").Append(UserCanMerge).Append("\n");
        sb.Append("  UserCanPush: ").Append(UserCanPush).Append("\n");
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
