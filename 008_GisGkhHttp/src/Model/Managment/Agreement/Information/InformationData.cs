/*
 * Groups one municipal service with its rates for an information search. TotalCount and
 * FilledCount are plain ints, so a missing key reads as 0.
 */
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.Information
{
    public class InformationData
    {
        [JsonProperty("municipalService")]
        public MunicipalService MunicipalService { get; set; }
    
        [JsonProperty("rates")]
        public Rate[] Rates { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        [JsonProperty("filledCount")]
        public int FilledCount { get; set; }
    }
}
