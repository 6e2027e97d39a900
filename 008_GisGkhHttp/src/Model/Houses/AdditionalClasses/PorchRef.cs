namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// PorchRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class PorchRef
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
        /// <para>BuildYear</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("buildYear")]
        public object BuildYear { get; set; }

        /// <summary>
        /// <para>CanceledOrAsyncProcessed</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("canceledOrAsyncProcessed")]
        public bool CanceledOrAsyncProcessed { get; set; }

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
        /// <para>ConfirmedBySupplier</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("confirmedBySupplier")]
        public object ConfirmedBySupplier { get; set; }

        /// <summary>
        /// <para>CreateDate</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        /// <summary>
        /// <para>FiasChildHouseGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("fiasChildHouseGuid")]
        public object FiasChildHouseGuid { get; set; }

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
        /// <para>HouseGuid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("houseGuid")]
        public object HouseGuid { get; set; }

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
        /// <para>PorchNumber</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("porchNumber")]
        public string PorchNumber { get; set; }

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
        public object Status { get; set; }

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
