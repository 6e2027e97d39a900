/*
 * Carries the version data of an agreement. The optional version date is read through
 * DateConverter.
 */
using System;

using GisGkhHttp.CustomJson;

using Newtonsoft.Json;
namespace GisGkhHttp.Model.AgreementWork
{
    public class VersionInfoDTO
    {
		[JsonProperty("guid")]
		public string Guid { get; set; }

		/// <summary>
		/// Typed as object, so Newtonsoft stores whatever JSON value arrives, such as a boxed long
		/// for a number or a string for text.
		/// </summary>
		[JsonProperty("lastUpdate")]
		public object LastUpdate { get; set; }

		[JsonProperty("versionNumber")]
		public int? VersionNumber { get; set; }

		[JsonProperty("versionDateTime")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? VersionDateTime { get; set; }
    }
}
