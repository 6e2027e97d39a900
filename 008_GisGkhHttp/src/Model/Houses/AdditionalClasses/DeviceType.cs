/*
 * DeviceType is the nested type of a Device, read from the JSON under the deviceType key, with
 * each property bound to its key by JsonProperty.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class DeviceType
	{
		/// <summary>
		/// Actual is a non-nullable bool, so an absent key reads as false.
		/// </summary>
		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("deviceTypeName")]
		public string DeviceTypeName { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdateDate")]
		public string LastUpdateDate { get; set; }

		[JsonProperty("rootEntityGuid")]
		public string RootEntityGuid { get; set; }
	}
}
