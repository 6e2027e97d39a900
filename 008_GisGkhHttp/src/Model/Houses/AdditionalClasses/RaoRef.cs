namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// RaoRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class RaoRef
    {
        #region Properties

        /// <summary>
        /// <para>Guid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// <para>Type</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        #endregion
    }
}
