/*
 * Reply to an apartment removal with a title and a list of linked-object statuses as plain
 * strings. NullValueHandling.Ignore skips JSON nulls while reading and omits null properties when
 * writing.
 */
using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Apartment
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class ApartmentRemovalResult
    {
        [JsonProperty ("title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title                             { get; set; }

        [JsonProperty("details", NullValueHandling = NullValueHandling.Ignore)]
        public Details Details                          { get; set; }
    }

    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class Details
    {
        [JsonProperty("linkedObjectStatuses", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> LinkedObjectStatuses        { get; set; }
    }
}
