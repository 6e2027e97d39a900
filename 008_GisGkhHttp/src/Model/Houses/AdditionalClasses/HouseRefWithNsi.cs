namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// HouseRefWithNsi
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class HouseRefWithNsi
    {
        #region Properties

        /// <summary>
        /// <para>Active</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("active")]
        public object Active { get; set; }

        /// <summary>
        /// <para>Address</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("address")]
        public Address Address { get; set; }

        /// <summary>
        /// <para>Approved</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("approved")]
        public bool? Approved { get; set; }

        /// <summary>
        /// <para>AsyncProcessing</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("asyncProcessing")]
        public object AsyncProcessing { get; set; }

        /// <summary>
        /// <para>AsyncProcessType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

        /// <summary>
        /// <para>BlockedHouse</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("blockedHouse")]
        public bool? BlockedHouse { get; set; }

        /// <summary>
        /// <para>BuildingYear</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("buildingYear")]
        public object BuildingYear { get; set; }

        /// <summary>
        /// <para>CanceledOrAsyncProcessed</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// <para>CancellationComment</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("cancellationComment")]
        public object CancellationComment { get; set; }

        /// <summary>
        /// <para>CancellationReasonCode</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode { get; set; }

        /// <summary>
        /// <para>CreateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// <para>Guid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// <para>HouseCancelled</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseCancelled")]
        public object HouseCancelled { get; set; }

        /// <summary>
        /// <para>HouseManagementType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseManagementType")]
        public HouseManagementType HouseManagementType { get; set; }

        /// <summary>
        /// <para>HouseMappingInfo</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseMappingInfo")]
        public object HouseMappingInfo { get; set; }

        /// <summary>
        /// <para>HouseType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }

        /// <summary>
        /// <para>HouseUid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseUid")]
        public string HouseUid { get; set; }

        /// <summary>
        /// <para>LastEventDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        /// <summary>
        /// <para>LastUpdateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public object LastUpdateDate { get; set; }

        /// <summary>
        /// <para>LastUpdateUnixTime</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        /// <summary>
        /// <para>LivingCount</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("livingCount")]
        public object LivingCount { get; set; }

        /// <summary>
        /// <para>ManagementOrganizationGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("managementOrganizationGuid")]
        public string ManagementOrganizationGuid { get; set; }

        /// <summary>
        /// <para>OlsonTZ</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("olsonTZ")]
        public OlsonTZ OlsonTZ { get; set; }

        /// <summary>
        /// <para>ReadOnly</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("readOnly")]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// <para>ResidentialSquare</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("residentialSquare")]
        public object ResidentialSquare { get; set; }

        /// <summary>
        /// <para>RootGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        /// <summary>
        /// <para>Status</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("status")]
        public object Status { get; set; }

        /// <summary>
        /// <para>TotalSquare</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("totalSquare")]
        public object TotalSquare { get; set; }

        /// <summary>
        /// <para>VersionNumber</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("versionNumber")]
        public object VersionNumber { get; set; }

        #endregion
    }
}
