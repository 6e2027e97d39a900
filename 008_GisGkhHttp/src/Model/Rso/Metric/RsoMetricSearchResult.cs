/*
 * One page of a metric search: the matching metric records plus a total count.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso.Metric
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoMetricSearchResult
	{
		[JsonProperty("elementList")]
		public RsoMetricData[] ElementList { get; set; }

		[JsonProperty("total")]
		public int Total { get; set; }
	}
}
