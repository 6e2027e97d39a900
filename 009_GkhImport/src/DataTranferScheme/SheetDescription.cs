/*
 * Holds one sheet's name, section name and presence flag, serialised by Newtonsoft.Json under the
 * same property names.
 */
using Newtonsoft.Json;

namespace GkhImport.DataTranferScheme
{
    public class SheetDescription
    {
        [JsonProperty("Present")]
        public bool Present { get; set; } = false;

        [JsonProperty("SheetName")]
        public string SheetName { get; } = "";

        [JsonProperty("SectionName")]
        public string SectionName { get; } = "";

        public SheetDescription() { }

        /// <summary>
        /// Newtonsoft.Json fills the get-only names through this constructor, matching its
        /// parameters to JSON properties by name.
        /// </summary>
        [JsonConstructor]
        public SheetDescription(string SheetName, string SectionName, bool Present)
        {
            this.SheetName = SheetName;
            this.SectionName = SectionName;
            this.Present = Present;
        }
    }
}
