/*
 * Carries the version data of a payment: a GUID, an int timestamp, an optional version number and
 * an optional DateTime read through DateConverter.
 */
using System;

using GisGkhHttp.CustomJson;

using Newtonsoft.Json;

namespace GisGkhHttp.Model.AgreementWork.Payment
{
	public class VersionInfo
	{
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdate")]
		public int LastUpdate { get; set; }

		[JsonProperty("versionNumber")]
		public int? VersionNumber { get; set; }

		[JsonProperty("versionDateTime")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? VersionDateTime { get; set; }
	}
}
