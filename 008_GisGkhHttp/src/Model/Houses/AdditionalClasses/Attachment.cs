/*
 * Attachment holds one file record from a JSON payload, with each property bound to its camelCase
 * key through Newtonsoft's JsonProperty, so the C# names can differ from the wire names. Several
 * fields are typed object, so their JSON values stay untyped and must be type-checked before use.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class Attachment
	{
		[JsonProperty("active")]
		public object Active { get; set; }

		[JsonProperty("contentGuid")]
		public string ContentGuid { get; set; }

		[JsonProperty("contentType")]
		public string ContentType { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// FileSize is a non-nullable int, so a JSON null here makes Newtonsoft throw, and a
		/// missing key leaves it at 0.
		/// </summary>
		[JsonProperty("fileSize")]
		public int FileSize { get; set; }

		[JsonProperty("gost34Digest")]
		public string Gost34Digest { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdateDate")]
		public object LastUpdateDate { get; set; }

		[JsonProperty("lastUpdateUnixTime")]
		public object LastUpdateUnixTime { get; set; }

		[JsonProperty("readOnly")]
		public object ReadOnly { get; set; }

		[JsonProperty("rootGuid")]
		public object RootGuid { get; set; }

		[JsonProperty("versionNumber")]
		public object VersionNumber { get; set; }
	}
}
