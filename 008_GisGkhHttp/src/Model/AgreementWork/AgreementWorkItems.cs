/*
 * Wraps the agreement list found under the JSON key items; Items stays null when that key is
 * absent.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
    public class AgreementWorkItems
    {
        [JsonProperty("items")]
        public AgreementWorkItem[] Items { get; set; }
    }
}
