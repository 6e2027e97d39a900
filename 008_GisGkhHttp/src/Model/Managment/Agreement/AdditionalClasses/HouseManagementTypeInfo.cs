/*
 * Describes how a house is managed: the root guids of the managing and second-party organisations,
 * a party type string, and period data.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class HouseManagementTypeInfo
    {
        [JsonProperty("managementOrgRootGuid")]

        public string ManagementOrgRootGuid { get; set; }

        [JsonProperty("secondPartyOrgRootGuid")]

        public string SecondPartyOrgRootGuid { get; set; }

        [JsonProperty("partyType")]

        public string PartyType { get; set; }

        /// <summary>
        /// The periods and period keys are separate; each is read on its own, and either can be
        /// null.
        /// </summary>
        [JsonProperty("periods")]

        public Period[] Periods { get; set; }

        [JsonProperty("period")]

        public Period Period { get; set; }
    }
}
