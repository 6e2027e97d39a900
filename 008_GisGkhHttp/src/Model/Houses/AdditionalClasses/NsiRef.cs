namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// NsiRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class NsiRef
    {
        #region Properties

        /// <summary>
        /// <para>Code: Код</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// <para>Guid</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        #endregion
    }
}
