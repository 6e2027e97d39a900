/*
 * Minimal house-type reference: guid, code, an update counter and an actual flag.
 */
using Newtonsoft.Json;
using System;

namespace GisGkhHttp.Model.Rso.House
{
	[System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
	public class HouseType
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// Non-nullable, so a missing key reads as 0; a JSON null makes deserialization throw.
		/// </summary>
		[JsonProperty("lastUpdate")]
		public int LastUpdate { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }
		[JsonProperty("actual")]
		public bool Actual { get; set; }
	}
}
