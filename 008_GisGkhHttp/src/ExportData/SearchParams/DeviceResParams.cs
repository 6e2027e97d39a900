/*
 * Json.NET request bodies for exporting metering device data. ExportDeviceResParams chooses one of
 * two operations in its constructor and fills either criteria or searchCriteria; the other stays
 * null and is omitted from the JSON.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.ExportData.SearchParams
{
    /// <summary>
    /// Month and year of a meterings export; it is set only when both values are given.
    /// </summary>
    public class DeviceResPeriod
    {
        [JsonProperty("month")]
        public int? Month { get; set; }

        [JsonProperty("year")]
        public int? Year { get; set; }
    }

    /// <summary>
    /// Filter sent under searchCriteria for the meterings export.
    /// </summary>
    public class DeviceResSearchCriteria
    {
        [JsonProperty("deviceStatus")]
        public string DeviceStatus { get; set; }

        [JsonProperty("deviceOwners")]
        public string[] DeviceOwners { get; set; }
    }

    /// <summary>
    /// Has the same fields as DeviceResSearchCriteria but is sent under criteria for the devices
    /// info export. It also has an address filter that is omitted when null, and the constructor
    /// never sets it.
    /// </summary>
    public class DeviceResCriteria
    {
        [JsonProperty("deviceStatus")]
        public string DeviceStatus { get; set; }

        [JsonProperty("deviceOwners")]
        public string[] DeviceOwners { get; set; }

        [JsonProperty("addressFias", NullValueHandling = NullValueHandling.Ignore)]
        public AddressFias AddressFias { get; set; }
    }


    public class ExportDeviceResParams
    {
        /// <summary>
        /// With no arguments this builds EXPORT_DEVICES_INFO with Criteria. With any argument it
        /// builds EXPORT_DEVICE_METERINGS with SearchCriteria and IsOrganizationOMS set to false,
        /// adding Period only when both year and month are present, so a year alone gives a
        /// meterings export without a period. Both variants ask for actual devices of the current
        /// and other organizations.
        /// </summary>
        public ExportDeviceResParams(int? year = null, int? month = null)
        {
            if ((year == null) && (month == null))
            {
                OperationType = "EXPORT_DEVICES_INFO";
                Criteria = new DeviceResCriteria()
                {
                    DeviceStatus = "ACTUAL",
                    DeviceOwners = new string[2] { "CURRENT_ORGANIZATION", "OTHER_ORGANIZATION" }
                };
            }
            else
            {
                OperationType = "EXPORT_DEVICE_METERINGS";
                SearchCriteria = new DeviceResSearchCriteria()
                {
                    DeviceStatus = "ACTUAL",
                    DeviceOwners = new string[2] { "CURRENT_ORGANIZATION", "OTHER_ORGANIZATION" }
                };
                IsOrganizationOMS = false;
                
                if (year != null && month != null)
                {
                    Period = new DeviceResPeriod()
                    {
                        Year = year,
                        Month = month
                    };
                }

            }
        }

        [JsonProperty("operationType")]
        public string OperationType { get; set; }

        [JsonProperty("searchCriteria", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceResSearchCriteria SearchCriteria { get; set; }

        [JsonProperty("criteria", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceResCriteria Criteria { get; set; }

        [JsonProperty("period", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceResPeriod Period { get; set; }

        /// <summary>
        /// It has no NullValueHandling, so the devices info request carries isOrganizationOMS as
        /// null.
        /// </summary>
        [JsonProperty("isOrganizationOMS")]
        public bool? IsOrganizationOMS { get; set; }
    }
}
