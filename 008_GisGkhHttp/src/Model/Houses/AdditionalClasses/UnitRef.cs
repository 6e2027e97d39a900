namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// UnitRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class UnitRef
    {
        #region Properties

        /// <summary>
        /// <para>Code</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("code")]
        public object Code { get; set; }

        /// <summary>
        /// <para>Guid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("guid")]
        public object Guid { get; set; }

        #endregion
    }
}
