/*
 * Request body for the EXPORT_OGF houses export and its search filter. Every criteria property is
 * serialized even when null, because none uses NullValueHandling.Ignore.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.ExportData.SearchParams
{
    public class ExportHousesParams
    {
        /// <summary>
        /// Defaults to EXPORT_OGF, so a plainly constructed object already carries the operation;
        /// the factory sets it again.
        /// </summary>
        [JsonProperty("operationType")]
        public string OperationType { get; set; } = "EXPORT_OGF";

        [JsonProperty("searchCriteria")]
        public HousesExportSearchCriteria SearchCriteria { get; set; }

        /// <summary>
        /// Builds a request for approved houses with counting enabled and a calcCountLimit of 5000.
        /// All list filters, OKTMO and the organization guid are sent as null.
        /// </summary>
        public static ExportHousesParams GetExportHousesParams()
        {
            return new ExportHousesParams()
            {
                OperationType = "EXPORT_OGF",
                SearchCriteria = new HousesExportSearchCriteria()
                {
                    CalcCountLimit = 5000,
                    HouseTypeRefList = null,
                    HouseManagementTypeRefList = null,
                    Status = "APPROVED",
                    FiasHouseCodeList = null,
                    CalcCount = true,
                    Oktmo = null,
                    ManagementOrganizationGuid = null
                }
            };
        }
    }

    public class HousesExportSearchCriteria
    {
        [JsonProperty("calcCountLimit")]
        public int? CalcCountLimit { get; set; }

        [JsonProperty("houseTypeRefList")]
        public string[] HouseTypeRefList { get; set; }

        [JsonProperty("houseManagementTypeRefList")]
        public string[] HouseManagementTypeRefList { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("fiasHouseCodeList")]
        public string[] FiasHouseCodeList { get; set; }

        [JsonProperty("calcCount")]
        public bool? CalcCount { get; set; }

        [JsonProperty("oktmo")]
        public string Oktmo { get; set; }

        [JsonProperty("managementOrganizationGuid")]
        public string ManagementOrganizationGuid { get; set; }
    }
}
