/*
 * Maps a JSON reply holding warnings, errors, a lastUpdate stamp and a
 * previousReplicationInProgress flag. Warnings and Errors are typed as object, so Newtonsoft fills
 * them with its own token objects or primitive values rather than a fixed shape.
 */
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Rso
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoEditResult
	{
		[JsonProperty("warnings")]
		public object Warnings { get; set; }

		[JsonProperty("errors")]
		public object[] Errors { get; set; }

		[JsonProperty("lastUpdate")]
		public long LastUpdate { get; set; }

		[JsonProperty("previousReplicationInProgress")]
		public bool PreviousReplicationInProgress { get; set; }
	}
}
