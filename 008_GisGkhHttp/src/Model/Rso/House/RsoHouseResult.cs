/*
 * Reply envelope for a house operation, carrying warnings, errors, an update counter, a data block
 * and a replication-in-progress flag. Data binds one fixed key and keeps every other key as
 * extension data. After deserialization, it fills FiasHouseGuid from the first string value it
 * finds if that fixed key was absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.Model.Rso.House
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class RsoHouseResult
	{
		[JsonProperty("warnings")]
		public object Warnings { get; set; }

		/// <summary>
		/// Errors are untyped items; null when the key is absent.
		/// </summary>
		[JsonProperty("errors")]
		public object[] Errors { get; set; }
		[JsonProperty("lastUpdate")]
		public int LastUpdate { get; set; }

		[JsonProperty("data")]
		public Data Data { get; set; }

		[JsonProperty("previousReplicationInProgress")]
		public bool PreviousReplicationInProgress { get; set; }
	}

	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class Data
	{
		/// <summary>
		/// Bound to exactly this literal key, so it is filled only when the reply uses that same
		/// string. Any other key falls into _otherKeys instead.
		/// </summary>
		[JsonProperty("ru.lanit.hcs.agreements.api.dto.HouseKey@331dcf89[fiasHouseGuid=b9b3a096-48ff-4e88-83d4-50b3c957af80,apartmentNumber=<null>,roomNumber=<null>]")]
		public string FiasHouseGuid { get; set; }

		/// <summary>
		/// Newtonsoft puts every unmatched key/value here during reading.
		/// </summary>
		[JsonExtensionData]
		private IDictionary<string, JToken> _otherKeys = new Dictionary<string, JToken>();

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			// An exact-key match wins, and the extension data is scanned only when that left
			// FiasHouseGuid null.
			if (FiasHouseGuid != null || _otherKeys == null)
				return;
			foreach (var pair in _otherKeys)
			{
				// Takes the first string-valued entry met while enumerating, and skips objects,
				// numbers and nulls. Example: {"k":5,"x":"abc"} gives FiasHouseGuid "abc".
				if (pair.Value != null && pair.Value.Type == JTokenType.String)
				{
					FiasHouseGuid = (string)pair.Value;
					return;
				}
			}
		}
	}
}
