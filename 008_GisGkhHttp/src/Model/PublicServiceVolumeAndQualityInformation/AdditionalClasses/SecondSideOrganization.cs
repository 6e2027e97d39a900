using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.AdditionalClasses
{
    /// <summary>
    /// Json.NET model for the organization on the other side of a record, identified by guid,
    /// names, INN and KPP.
    /// </summary>
    public class SecondSideOrganization
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Declared as int, so a JSON value outside the Int32 range makes deserialization fail.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public int LastUpdate { get; set; }

        [JsonProperty("shortName")]
        public string ShortName { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("inn")]
        public string Inn { get; set; }

        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        [JsonProperty("registryOrganizationType")]
        public string RegistryOrganizationType { get; set; }
    }
}
