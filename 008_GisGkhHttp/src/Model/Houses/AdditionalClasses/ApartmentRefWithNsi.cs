namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// ApartmentRefWithNsi
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class ApartmentRefWithNsi
    {
        #region Properties

        /// <summary>
        /// <para>Active</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("active")]
        public bool? Active { get; set; }

        /// <summary>
        /// <para>Address</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("address")]
        public object Address { get; set; }

        /// <summary>
        /// <para>ApartmentCategory</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory { get; set; }

        /// <summary>
        /// <para>ApartmentUID</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("apartmentUid")]
        public string ApartmentUid { get; set; }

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
        public bool? AsyncProcessing { get; set; }

        /// <summary>
        /// <para>AsyncProcessType</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType { get; set; }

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
        /// <para>FiasHouseCode</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("fiasHouseCode")]
        public object FiasHouseCode { get; set; }

        /// <summary>
        /// <para>FlatNumber</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("flatNumber")]
        public string FlatNumber { get; set; }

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
        public bool? HouseCancelled { get; set; }

        /// <summary>
        /// <para>LastEventDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastEventDate")]
        public object LastEventDate { get; set; }

        /// <summary>
        /// <para>LastUpdateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// <para>LastUpdateUnixTime</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        /// <summary>
        /// <para>ReadOnly</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("readOnly")]
        public object ReadOnly { get; set; }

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
        public string Status { get; set; }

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
