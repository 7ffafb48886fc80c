using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// OrganizationPermissions
    /// </summary>
    public class OrganizationPermissions : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationPermissions" /> class.
        /// </summary>
        /// <param name="canCreateRepository"></param>
        /// <param name="canRead"></param>
        /// <param name="canWrite"></param>
        /// <param name="isAdmin"></param>
        /// <param name="isOwner"></param>
        [JsonConstructor]
        public OrganizationPermissions(Option<bool?> canCreateRepository = default, Option<bool?> canRead = default, Option<bool?> canWrite = default, Option<bool?> isAdmin = default, Option<bool?> isOwner = default)
        {
            // Each option records whether a value was given, separately from the value itself. A
            // default option counts as not provided, and the converter then omits that permission
            // when writing. The public setters below always mark the value as given, even when it
            // is null, and the converter throws on such a null when writing.
            CanCreateRepositoryOption = canCreateRepository;
            CanReadOption = canRead;
            CanWriteOption = canWrite;
            IsAdminOption = isAdmin;
            IsOwnerOption = isOwner;
        }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> CanCreateRepositoryOption { get; private set; }

        /// <summary>
        /// Gets or Sets CanCreateRepository
        /// </summary>
        [JsonPropertyName("can_create_repository")]
        public bool? CanCreateRepository { get => CanCreateRepositoryOption; set => CanCreateRepositoryOption = new(value); }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> CanReadOption { get; private set; }

        /// <summary>
        /// Gets or Sets CanRead
        /// </summary>
        [JsonPropertyName("can_read")]
        public bool? CanRead { get => CanReadOption; set => CanReadOption = new(value); }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> CanWriteOption { get; private set; }

        /// <summary>
        /// Gets or Sets CanWrite
        /// </summary>
        [JsonPropertyName("can_write")]
        public bool? CanWrite { get => CanWriteOption; set => CanWriteOption = new(value); }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> IsAdminOption { get; private set; }

        /// <summary>
        /// Gets or Sets IsAdmin
        /// </summary>
        [JsonPropertyName("is_admin")]
        public bool? IsAdmin { get => IsAdminOption; set => IsAdminOption = new(value); }

        /// <summary>
        /// Used to track if the property is set in the request.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> IsOwnerOption { get; private set; }

        /// <summary>
        /// Gets or Sets IsOwner
        /// </summary>
        [JsonPropertyName("is_owner")]
        public bool? IsOwner { get => IsOwnerOption; set => IsOwnerOption = new(value); }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // An unset permission and a null one look the same here, because appending a null
            // object adds nothing. A set permission prints as True or False, for example "
            // CanRead: True".
            StringBuilder sb = new StringBuilder();
            sb.Append("class OrganizationPermissions {\n");
            sb.Append("  CanCreateRepository: ").Append(CanCreateRepository).Append("\n");
            sb.Append("  CanRead: ").Append(CanRead).Append("\n");
            sb.Append("  CanWrite: ").Append(CanWrite).Append("\n");
            sb.Append("  IsAdmin: ").Append(IsAdmin).Append("\n");
            sb.Append("  IsOwner: ").Append(IsOwner).Append("\n");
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
            // There is nothing to check: every permission is optional, and null values are
            // rejected only by the JSON converter.
            yield break;
        }
    }
}
