/*
 * Models a JSON result with the same four house lists and warnings as AgreementCancellationResult,
 * but with no dependent-objects flag. IsOkay judges it the same way.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class AgreementTerminateResult
    {
        [JsonProperty("housesNotIncluded")]
        public House[] HousesNotIncluded { get; set; }
        [JsonProperty("housesOfAnotherOrganizations")]
        public House[] HousesOfAnotherOrganizations { get; set; }
        [JsonProperty("housesOfAnotherPeriod")]
        public House[] HousesOfAnotherPeriod { get; set; }
        [JsonProperty("housesOfAnotherManagementType")]
        public House[] HousesOfAnotherManagementType { get; set; }
        [JsonProperty("warnings")]
        public Warnings Warnings { get; set; }

        /// <summary>
        /// Returns true only when each of the four lists is null or empty. For example, one entry
        /// in HousesOfAnotherPeriod makes it false. Warnings is ignored.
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
