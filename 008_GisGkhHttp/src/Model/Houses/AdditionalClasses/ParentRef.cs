namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
    #region

    using Newtonsoft.Json;
    using System.Reflection;

    #endregion

    /// <summary>
    /// ParentRef
    /// </summary>
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class ParentRef
    {
        #region Properties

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
