/*
 * Models a JSON result with the four house lists, a success flag and two edit stamps. IsOkay looks
 * only at the lists, so Success must be checked separately.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class HouseApproveResult
    {
        [JsonProperty("housesNotIncluded")]
        public House[] HousesNotIncluded { get; set; }
        [JsonProperty("housesOfAnotherOrganizations")]
        public House[] HousesOfAnotherOrganizations { get; set; }
        [JsonProperty("housesOfAnotherPeriod")]
        public House[] HousesOfAnotherPeriod { get; set; }
        [JsonProperty("housesOfAnotherManagementType")]
        public House[] HousesOfAnotherManagementType { get; set; }

        /// <summary>
        /// Not consulted by IsOkay; a reply can have Success true while IsOkay returns false, or
        /// the reverse.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }
        /// <summary>
        /// Declared int, unlike LastUpdate below, which is long.
        /// </summary>
        [JsonProperty("lastEditingDate")]
        public int LastEditingDate { get; set; }
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }


        /// <summary>
        /// Returns false when any house list has an entry, treating null and empty alike; with all
        /// four lists null or empty it returns true.
        /// </summary>
        public bool IsOkay()
        {
            if (HousesNotIncluded != null && HousesNotIncluded.Length > 0)
                return false;
            if (HousesOfAnotherOrganizations != null && HousesOfAnotherOrganizations.Length > 0)
                return false;
            if (HousesOfAnotherPeriod != null && HousesOfAnotherPeriod.Length > 0)
                return false;
            if (HousesOfAnotherManagementType != null && HousesOfAnotherManagementType.Length > 0)
                return false;
            return true;
        }
    }
}
