using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// Options for migrating a repository
    /// </summary>
    public class MigrateRepoOptions : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MigrateRepoOptions" /> class.
        /// </summary>
        /// <param name="cloneAddr">cloneAddr.</param>
        /// <param name="repoName">repoName.</param>
        /// <param name="authPassword">authPassword.</param>
        /// <param name="authToken">authToken.</param>
        /// <param name="authUsername">authUsername.</param>
        /// <param name="awsAccessKeyId">awsAccessKeyId.</param>
        /// <param name="awsSecretAccessKey">awsSecretAccessKey.</param>
        /// <param name="description">description.</param>
        /// <param name="issues">issues.</param>
        /// <param name="labels">labels.</param>
        /// <param name="lfs">lfs.</param>
        /// <param name="lfsEndpoint">lfsEndpoint.</param>
        /// <param name="milestones">milestones.</param>
        /// <param name="mirror">mirror.</param>
        /// <param name="mirrorInterval">mirrorInterval.</param>
        /// <param name="_private">_private.</param>
        /// <param name="pullRequests">pullRequests.</param>
        /// <param name="releases">releases.</param>
        /// <param name="repoOwner">repoOwner.</param>
        /// <param name="service">service.</param>
        /// <param name="uid">uid.</param>
        /// <param name="wiki">wiki.</param>
        [JsonConstructor]
        public MigrateRepoOptions(string cloneAddr, string repoName, Option<string> authPassword = default, Option<string> authToken = default, Option<string> authUsername = default, Option<string> awsAccessKeyId = default, Option<string> awsSecretAccessKey = default, Option<string> description = default, Option<bool?> issues = default, Option<bool?> labels = default, Option<bool?> lfs = default, Option<string> lfsEndpoint = default, Option<bool?> milestones = default, Option<bool?> mirror = default, Option<string> mirrorInterval = default, Option<bool?> _private = default, Option<bool?> pullRequests = default, Option<bool?> releases = default, Option<string> repoOwner = default, Option<ServiceEnum?> service = default, Option<long?> uid = default, Option<bool?> wiki = default)
        {
            // CloneAddr and RepoName are the only plain parameters, so every instance is built
            // with them. Null is not rejected at this point.
            CloneAddr = cloneAddr;
            RepoName = repoName;
            // Each optional argument defaults to default(Option<T>), which leaves the field in its
            // not-given state. Passing a value, including null, produces a given Option instead.
            // The property setters below always wrap what they receive, so assigning null through
            // a property also marks the field as given.
            AuthPasswordOption = authPassword;
            AuthTokenOption = authToken;
            AuthUsernameOption = authUsername;
            AwsAccessKeyIdOption = awsAccessKeyId;
            AwsSecretAccessKeyOption = awsSecretAccessKey;
            DescriptionOption = description;
            IssuesOption = issues;
            LabelsOption = labels;
            LfsOption = lfs;
            LfsEndpointOption = lfsEndpoint;
            MilestonesOption = milestones;
            MirrorOption = mirror;
            MirrorIntervalOption = mirrorInterval;
            // The parameter carries a leading underscore because "private" is a C# keyword. It
            // maps to the Private property and the "private" JSON name.
            PrivateOption = _private;
            PullRequestsOption = pullRequests;
            ReleasesOption = releases;
            RepoOwnerOption = repoOwner;
            // Service is stored as a nullable enum inside an Option, so there are three states:
            // not given, given as null, and given as a member.
            ServiceOption = service;
            UidOption = uid;
            WikiOption = wiki;
        }

        /// <summary>
        /// Returns a <see cref="ServiceEnum"/>
        /// </summary>
        /// <param name="value">The string value of the enum.</param>
        public static ServiceEnum ServiceEnumFromString(string value)
        {
            // Matching is ordinal and case-sensitive: "github" maps to Github, but "GitHub" or "
            // github" falls through to the exception. A null value throws NullReferenceException
            // here, before any comparison, because Equals is called on the argument itself.
            if (value.Equals("git"))
                return ServiceEnum.Git;

            if (value.Equals("github"))
                return ServiceEnum.Github;

            if (value.Equals("mivaza"))
                return ServiceEnum.Mivaza;

            if (value.Equals("gitlab"))
                return ServiceEnum.Gitlab;

            if (value.Equals("gogs"))
                return ServiceEnum.Gogs;

            if (value.Equals("onedev"))
                return ServiceEnum.Onedev;

            if (value.Equals("gitbucket"))
                return ServiceEnum.Gitbucket;

            if (value.Equals("codebase"))
                return ServiceEnum.Codebase;

            if (value.Equals("codecommit"))
                return ServiceEnum.Codecommit;

            // Unknown text is an error in this method. Callers that need to tolerate new service
            // names from the server should use ServiceEnumFromStringOrDefault instead.
            throw new NotImplementedException($"Could not convert value to type ServiceEnum: '{value}'");
        }

        /// <summary>
        /// Returns a <see cref="ServiceEnum"/>
        /// </summary>
        /// <param name="value">The string value of the enum.</param>
        public static ServiceEnum? ServiceEnumFromStringOrDefault(string value)
        {
            // This has the same ordinal, case-sensitive matching as ServiceEnumFromString, and a
            // null value still throws NullReferenceException. Only a non-null string with no match
            // reaches the null return.
            if (value.Equals("git"))
                return ServiceEnum.Git;

            if (value.Equals("github"))
                return ServiceEnum.Github;

            if (value.Equals("mivaza"))
                return ServiceEnum.Mivaza;

            if (value.Equals("gitlab"))
                return ServiceEnum.Gitlab;

            if (value.Equals("gogs"))
                return ServiceEnum.Gogs;

            if (value.Equals("onedev"))
                return ServiceEnum.Onedev;

            if (value.Equals("gitbucket"))
                return ServiceEnum.Gitbucket;

            if (value.Equals("codebase"))
                return ServiceEnum.Codebase;

            if (value.Equals("codecommit"))
                return ServiceEnum.Codecommit;

            // Null means the text was not one of the nine known names. Callers cannot tell this
            // apart from an absent service unless they track absence separately.
            return null;
        }

        /// <summary>
        /// Converts the <see cref="ServiceEnum"/> to the json value
        /// </summary>
        /// <param name="value">The <see cref="ServiceEnum"/> value.</param>
        public static string ServiceEnumToJsonValue(ServiceEnum? value)
        {
            // The strings returned here must stay identical to the ones accepted by the two
            // parsing methods, so that a value survives a write and read round trip.
            if (value == ServiceEnum.Git)
                return "git";

            if (value == ServiceEnum.Github)
                return "github";

            if (value == ServiceEnum.Mivaza)
                return "mivaza";

            if (value == ServiceEnum.Gitlab)
                return "gitlab";

            if (value == ServiceEnum.Gogs)
                return "gogs";

            if (value == ServiceEnum.Onedev)
                return "onedev";

            if (value == ServiceEnum.Gitbucket)
                return "gitbucket";

            if (value == ServiceEnum.Codebase)
                return "codebase";

            if (value == ServiceEnum.Codecommit)
                return "codecommit";

            // This line is reached for a null argument and for any number cast to ServiceEnum that
            // is not a declared member. Because the members start at 1, default(ServiceEnum),
            // which is 0, also ends up here.
            throw new NotImplementedException($"Value could not be handled: '{value}'");
        }

        /// <summary>
        /// Used to track the state of Service
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<ServiceEnum?> ServiceOption { get; private set; }
        /// <summary>
        /// Gets or Sets Service
        /// </summary>
        [JsonPropertyName("service")]
        public ServiceEnum? Service { get { return this.ServiceOption; } set { this.ServiceOption = new Option<ServiceEnum?>(value); } }

        /// <summary>
        /// Defines Service
        /// </summary>
        public enum ServiceEnum
        {
            /// <summary>
            /// Enum Git for value: git
            /// </summary>
            Git = 1,

            /// <summary>
            /// Enum Github for value: github
            /// </summary>
            Github = 2,

            /// <summary>
            /// Enum Mivaza for value: mivaza
            /// </summary>
            Mivaza = 3,

            /// <summary>
            /// Enum Gitlab for value: gitlab
            /// </summary>
            Gitlab = 4,

            /// <summary>
            /// Enum Gogs for value: gogs
            /// </summary>
            Gogs = 5,

            /// <summary>
            /// Enum Onedev for value: onedev
            /// </summary>
            Onedev = 6,

            /// <summary>
            /// Enum Gitbucket for value: gitbucket
            /// </summary>
            Gitbucket = 7,

            /// <summary>
            /// Enum Codebase for value: codebase
            /// </summary>
            Codebase = 8,

            /// <summary>
            /// Enum Codecommit for value: codecommit
            /// </summary>
            Codecommit = 9
        }

        /// <summary>
        /// Gets or Sets CloneAddr
        /// </summary>
        [JsonPropertyName("clone_addr")]
        public string CloneAddr { get; set; }

        /// <summary>
        /// Gets or Sets RepoName
        /// </summary>
        [JsonPropertyName("repo_name")]
        public string RepoName { get; set; }

        /// <summary>
        /// Used to track the state of AuthPassword
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AuthPasswordOption { get; private set; }
        /// <summary>
        /// Gets or Sets AuthPassword
        /// </summary>
        [JsonPropertyName("auth_password")]
        public string AuthPassword { get { return this.AuthPasswordOption; } set { this.AuthPasswordOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of AuthToken
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AuthTokenOption { get; private set; }
        /// <summary>
        /// Gets or Sets AuthToken
        /// </summary>
        [JsonPropertyName("auth_token")]
        public string AuthToken { get { return this.AuthTokenOption; } set { this.AuthTokenOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of AuthUsername
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AuthUsernameOption { get; private set; }
        /// <summary>
        /// Gets or Sets AuthUsername
        /// </summary>
        [JsonPropertyName("auth_username")]
        public string AuthUsername { get { return this.AuthUsernameOption; } set { this.AuthUsernameOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of AwsAccessKeyId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AwsAccessKeyIdOption { get; private set; }
        /// <summary>
        /// Gets or Sets AwsAccessKeyId
        /// </summary>
        [JsonPropertyName("aws_access_key_id")]
        public string AwsAccessKeyId { get { return this.AwsAccessKeyIdOption; } set { this.AwsAccessKeyIdOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of AwsSecretAccessKey
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> AwsSecretAccessKeyOption { get; private set; }
        /// <summary>
        /// Gets or Sets AwsSecretAccessKey
        /// </summary>
        [JsonPropertyName("aws_secret_access_key")]
        public string AwsSecretAccessKey { get { return this.AwsSecretAccessKeyOption; } set { this.AwsSecretAccessKeyOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Description
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> DescriptionOption { get; private set; }
        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [JsonPropertyName("description")]
        public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Issues
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> IssuesOption { get; private set; }
        /// <summary>
        /// Gets or Sets Issues
        /// </summary>
        [JsonPropertyName("issues")]
        public bool? Issues { get { return this.IssuesOption; } set { this.IssuesOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of Labels
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> LabelsOption { get; private set; }
        /// <summary>
        /// Gets or Sets Labels
        /// </summary>
        [JsonPropertyName("labels")]
        public bool? Labels { get { return this.LabelsOption; } set { this.LabelsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of Lfs
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> LfsOption { get; private set; }
        /// <summary>
        /// Gets or Sets Lfs
        /// </summary>
        [JsonPropertyName("lfs")]
        public bool? Lfs { get { return this.LfsOption; } set { this.LfsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of LfsEndpoint
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> LfsEndpointOption { get; private set; }
        /// <summary>
        /// Gets or Sets LfsEndpoint
        /// </summary>
        [JsonPropertyName("lfs_endpoint")]
        public string LfsEndpoint { get { return this.LfsEndpointOption; } set { this.LfsEndpointOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Milestones
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> MilestonesOption { get; private set; }
        /// <summary>
        /// Gets or Sets Milestones
        /// </summary>
        [JsonPropertyName("milestones")]
        public bool? Milestones { get { return this.MilestonesOption; } set { this.MilestonesOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of Mirror
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> MirrorOption { get; private set; }
        /// <summary>
        /// Gets or Sets Mirror
        /// </summary>
        [JsonPropertyName("mirror")]
        public bool? Mirror { get { return this.MirrorOption; } set { this.MirrorOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of MirrorInterval
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> MirrorIntervalOption { get; private set; }
        /// <summary>
        /// Gets or Sets MirrorInterval
        /// </summary>
        [JsonPropertyName("mirror_interval")]
        public string MirrorInterval { get { return this.MirrorIntervalOption; } set { this.MirrorIntervalOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Private
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> PrivateOption { get; private set; }
        /// <summary>
        /// Gets or Sets Private
        /// </summary>
        [JsonPropertyName("private")]
        public bool? Private { get { return this.PrivateOption; } set { this.PrivateOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of PullRequests
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> PullRequestsOption { get; private set; }
        /// <summary>
        /// Gets or Sets PullRequests
        /// </summary>
        [JsonPropertyName("pull_requests")]
        public bool? PullRequests { get { return this.PullRequestsOption; } set { this.PullRequestsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of Releases
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> ReleasesOption { get; private set; }
        /// <summary>
        /// Gets or Sets Releases
        /// </summary>
        [JsonPropertyName("releases")]
        public bool? Releases { get { return this.ReleasesOption; } set { this.ReleasesOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of RepoOwner
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string> RepoOwnerOption { get; private set; }
        /// <summary>
        /// Gets or Sets RepoOwner
        /// </summary>
        [JsonPropertyName("repo_owner")]
        public string RepoOwner { get { return this.RepoOwnerOption; } set { this.RepoOwnerOption = new Option<string>(value); } }

        /// <summary>
        /// Used to track the state of Uid
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> UidOption { get; private set; }
        /// <summary>
        /// Gets or Sets Uid
        /// </summary>
        [JsonPropertyName("uid")]
        public long? Uid { get { return this.UidOption; } set { this.UidOption = new Option<long?>(value); } }

        /// <summary>
        /// Used to track the state of Wiki
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> WikiOption { get; private set; }
        /// <summary>
        /// Gets or Sets Wiki
        /// </summary>
        [JsonPropertyName("wiki")]
        public bool? Wiki { get { return this.WikiOption; } set { this.WikiOption = new Option<bool?>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Every field is written, including AuthPassword, AuthToken, AwsAccessKeyId and
            // AwsSecretAccessKey. Null strings append nothing, so an unset field shows as "
            // AuthToken: " followed directly by a newline.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MigrateRepoOptions {\n");
            sb.Append("  CloneAddr: ").Append(CloneAddr).Append("\n");
            sb.Append("  RepoName: ").Append(RepoName).Append("\n");
            sb.Append("  AuthPassword: ").Append(AuthPassword).Append("\n");
            sb.Append("  AuthToken: ").Append(AuthToken).Append("\n");
            sb.Append("  AuthUsername: ").Append(AuthUsername).Append("\n");
            sb.Append("  AwsAccessKeyId: ").Append(AwsAccessKeyId).Append("\n");
            sb.Append("  AwsSecretAccessKey: ").Append(AwsSecretAccessKey).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            // Nullable bools append "True" or "False" and appending null adds nothing. This means
            // that an unset flag and a flag given as null look the same in this output.
            sb.Append("  Issues: ").Append(Issues).Append("\n");
            sb.Append("  Labels: ").Append(Labels).Append("\n");
            sb.Append("  Lfs: ").Append(Lfs).Append("\n");
            sb.Append("  LfsEndpoint: ").Append(LfsEndpoint).Append("\n");
            sb.Append("  Milestones: ").Append(Milestones).Append("\n");
            sb.Append("  Mirror: ").Append(Mirror).Append("\n");
            sb.Append("  MirrorInterval: ").Append(MirrorInterval).Append("\n");
            sb.Append("  Private: ").Append(Private).Append("\n");
            sb.Append("  PullRequests: ").Append(PullRequests).Append("\n");
            sb.Append("  Releases: ").Append(Releases).Append("\n");
            sb.Append("  RepoOwner: ").Append(RepoOwner).Append("\n");
            // This writes the enum member name, such as "Github", rather than the JSON value
            // "github" produced by ServiceEnumToJsonValue.
            sb.Append("  Service: ").Append(Service).Append("\n");
            sb.Append("  Uid: ").Append(Uid).Append("\n");
            sb.Append("  Wiki: ").Append(Wiki).Append("\n");
            // Lines end with "\n" rather than Environment.NewLine, so the text is the same on
            // every platform.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No property rules are checked here, so Validator calls on this type report no
            // results from this method.
            yield break;
        }
    }
}
