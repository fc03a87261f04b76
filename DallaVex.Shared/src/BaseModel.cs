/*
 * Base for models that have an id, created and updated timestamps and a version. Each of these
 * setters goes through SetPropertyChanged from BaseNotify, so bound views can see changes. The
 * class also implements IDirty and has two virtual hooks with empty bodies.
 */
using System;
using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class BaseModel : BaseNotify, IDirty
    {
        string _id;
        /// <summary>
        /// Maps to the lower-case "id" field in JSON.
        /// </summary>
        [JsonProperty("id")]
        public string Id
        {
            get => _id;
            set => SetPropertyChanged(ref _id, value);
        }

        DateTime? _updatedAt;
        public DateTime? UpdatedAt
        {
            get => _updatedAt;
            set => SetPropertyChanged(ref _updatedAt, value);
        }

        DateTime? _createdAt;
        public DateTime? CreatedAt
        {
            get => _createdAt;
            set => SetPropertyChanged(ref _createdAt, value);
        }

        string _version;
        public string Version
        {
            get => _version;
            set => SetPropertyChanged(ref _version, value);
        }

        /// <summary>
        /// A plain auto-property: it raises no change notification and is not written to or read
        /// from JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsDirty { get; set; }

        public virtual void LocalRefresh() {}

        /// <summary>
        /// When caller is not given, CallerMemberName fills it with the name of the calling member.
        /// The base version ignores it.
        /// </summary>
        public virtual void NotifyPropertiesChanged([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {

        }
    }
}
