/*
 * Describes a rate consumption entry for an agreement. It ties a municipal service and a rate,
 * given by guid and name, to a region code, a rate period and the root guids of managed objects.
 * No NullValueHandling is set, so unset properties are written as explicit JSON nulls.
 */
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.Information
{
    public class RateConsumptionNew
    {
        [JsonProperty("agreementGuid")]
        public string AgreementGuid { get; set; }
    
        [JsonProperty("regionCode")]
        public string RegionCode { get; set; }
    
        [JsonProperty("municipalService")]
        public MunicipalService MunicipalService { get; set; }
    
        [JsonProperty("rateGuid")]
        public string RateGuid { get; set; }
    
        [JsonProperty("rateName")]
        public string RateName { get; set; }
    
        /// <summary>
        /// Typed as object, so whatever is assigned is serialized as is, and reading keeps the raw
        /// value or token.
        /// </summary>
        [JsonProperty("usageDirection")]
        public object UsageDirection { get; set; }
    
        [JsonProperty("ratePeriod")]
        public RatePeriod RatePeriod { get; set; }
    
        [JsonProperty("managedObjectRootGuids")]
        public string[] ManagedObjectRootGuids { get; set; }
    }
}
