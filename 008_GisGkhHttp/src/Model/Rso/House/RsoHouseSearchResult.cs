/*
 * One page of a house search: the matching house records plus a total count.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso.House
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoHouseSearchResult
	{
		[JsonProperty("elementList")]
		public RsoHouseData[] ElementList { get; set; }

		[JsonProperty("total")]
		public int Total { get; set; }
	}
}
