namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using GisGkhHttp.Model.Houses.Enums;
    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// LiftTypeRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class LiftTypeRef
    {
        #region Properties

        /// <summary>
        /// <para>Code</para>
        /// <para></para>
        /// <para>Optionality:</para>
        /// <para>Required (0..1)</para>
        /// </summary>
        [JsonProperty("code")]
        public LiftType Code { get; set; }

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
