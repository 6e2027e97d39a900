/*
 * Models a JSON result with four house lists, a dependent-objects flag and a warnings object.
 * IsOkay reduces the four lists to one yes-or-no answer.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Managment.Agreement
{
    public class AgreementCancellationResult
    {
        [JsonProperty("housesNotIncluded")]
        public House[] HousesNotIncluded { get; set; }
        [JsonProperty("housesOfAnotherOrganizations")]
        public House[] HousesOfAnotherOrganizations { get; set; }
        [JsonProperty("housesOfAnotherPeriod")]
        public House[] HousesOfAnotherPeriod { get; set; }
        [JsonProperty("housesOfAnotherManagementType")]
        public House[] HousesOfAnotherManagementType { get; set; }
        [JsonProperty("hasDependentObjects")]
        public bool HasDependentObjects { get; set; }
        [JsonProperty("warnings")]
        public Warnings Warnings { get; set; }

        /// <summary>
        /// Returns false as soon as any of the four house lists has at least one entry. A null list
        /// counts the same as an empty one, so a reply with all four lists missing is okay.
        /// HasDependentObjects and Warnings are not checked here.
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
