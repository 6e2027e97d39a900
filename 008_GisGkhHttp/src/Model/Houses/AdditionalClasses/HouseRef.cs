namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// HouseRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class HouseRef
    {
        #region Properties

        /// <summary>
        /// <para>Active</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        /// <summary>
        /// <para>Address</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public Address Address { get; set; }

        /// <summary>
        /// <para>Approved</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("approved", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Approved { get; set; }

        /// <summary>
        /// <para>AsyncProcessing</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("asyncProcessing", NullValueHandling = NullValueHandling.Ignore)]
        public bool? AsyncProcessing { get; set; }

        /// <summary>
        /// <para>AsyncProcessType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("asyncProcessType", NullValueHandling = NullValueHandling.Ignore)]
        public object AsyncProcessType { get; set; }

        /// <summary>
        /// <para>BlockedHouse</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("blockedHouse", NullValueHandling = NullValueHandling.Ignore)]
        public bool? BlockedHouse { get; set; }

        /// <summary>
        /// <para>BuildingYear</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("buildingYear", NullValueHandling = NullValueHandling.Ignore)]
        public object BuildingYear { get; set; }

        /// <summary>
        /// <para>CanceledOrAsyncProcessed</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed", NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanceledOrAsyncProcessed { get; set; }

        /// <summary>
        /// <para>CancellationComment</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("cancellationComment", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationComment { get; set; }

        /// <summary>
        /// <para>CancellationReasonCode</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("cancellationReasonCode", NullValueHandling = NullValueHandling.Ignore)]
        public object CancellationReasonCode { get; set; }

        /// <summary>
        /// <para>CreateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreateDate { get; set; }

        /// <summary>
        /// <para>DemolitionDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("demolitionDate", NullValueHandling = NullValueHandling.Ignore)]
        public object DemolitionDate { get; set; }

        /// <summary>
        /// <para>DemolitionReason</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("demolitionReason", NullValueHandling = NullValueHandling.Ignore)]
        public object DemolitionReason { get; set; }

        /// <summary>
        /// <para>FewHouses</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("fewHouses", NullValueHandling = NullValueHandling.Ignore)]
        public object FewHouses { get; set; }

        /// <summary>
        /// <para>Guid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// <para>HouseCancelled</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseCancelled", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HouseCancelled { get; set; }

        /// <summary>
        /// <para>HouseCode</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseCode", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseCode { get; set; }

        /// <summary>
        /// <para>HouseManagementType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseManagementType", NullValueHandling = NullValueHandling.Ignore)]
        public HouseManagementType HouseManagementType { get; set; }

        /// <summary>
        /// <para>HouseOrder</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseOrder", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseOrder { get; set; }

        /// <summary>
        /// <para>HouseType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseType", NullValueHandling = NullValueHandling.Ignore)]
        public HouseType HouseType { get; set; }

        /// <summary>
        /// <para>HouseUid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseUid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseUid { get; set; }

        /// <summary>
        /// <para>LastUpdateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// <para>LastUpdateUnixTime</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// <para>LivingCount</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("livingCount", NullValueHandling = NullValueHandling.Ignore)]
        public object LivingCount { get; set; }

        /// <summary>
        /// <para>ManagementOrganizationGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("managementOrganizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ManagementOrganizationGuid { get; set; }

        /// <summary>
        /// <para>ОКТМО</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("oktmo", NullValueHandling = NullValueHandling.Ignore)]
        public Oktmo[] Oktmo { get; set; }

        /// <summary>
        /// <para>OlsonTZ</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("olsonTZ", NullValueHandling = NullValueHandling.Ignore)]
        public OlsonTZ OlsonTZ { get; set; }

        /// <summary>
        /// <para>OrgGuidStartDemolishProcess</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("orgGuidStartDemolishProcess", NullValueHandling = NullValueHandling.Ignore)]
        public object OrgGuidStartDemolishProcess { get; set; }

        /// <summary>
        /// <para>ReadOnly</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// <para>ResidentialSquare</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("residentialSquare", NullValueHandling = NullValueHandling.Ignore)]
        public object ResidentialSquare { get; set; }

        /// <summary>
        /// <para>RootGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("rootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootGuid { get; set; }

        /// <summary>
        /// <para>Status</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// <para>TotalSquare</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("totalSquare", NullValueHandling = NullValueHandling.Ignore)]
        public string TotalSquare { get; set; }

        /// <summary>
        /// <para>VersionNumber</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("versionNumber", NullValueHandling = NullValueHandling.Ignore)]
        public object VersionNumber { get; set; }

        #endregion
    }
}
