using System;
using Newtonsoft.Json;

namespace LANTAVO.Models.DataObjects.Base
{
    /// <summary>
    /// Common fields of every synced record; the names are the mobile service's system columns.
    /// </summary>
    public class BaseDataObject : IBaseDataObject
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "createdAt")]
        public DateTimeOffset CreatedAt { get; set; }

        [JsonProperty(PropertyName = "updatedAt")]
        public DateTimeOffset UpdatedAt { get; set; }

        [JsonProperty(PropertyName = "deleted")]
        public bool Deleted { get; set; }
    }
}
