/*
 * Keeps only the lastUpdate and actual fields of an agreement's termination reason.
 */
using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
    public class TerminationReasonShort
    {
		[JsonProperty("lastUpdate")]
		public int LastUpdate { get; set; }

		[JsonProperty("actual")]
		public bool Actual { get; set; }
    }
}
