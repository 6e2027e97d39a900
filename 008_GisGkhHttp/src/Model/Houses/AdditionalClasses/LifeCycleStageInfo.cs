/*
 * LifeCycleStageInfo maps one JSON entry whose keys, except guid, are marked
 * NullValueHandling.Ignore, so nulls are skipped when read and omitted when written.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class LifeCycleStageInfo
	{
		[JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Actual { get; set; }

		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }

		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public string CreateDate { get; set; }

		/// <summary>
		/// Guid has no NullValueHandling setting, so serializing an object with a null Guid still
		/// writes "guid": null under default settings.
		/// </summary>
		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public string LastUpdateDate { get; set; }

		[JsonProperty("lifeCycleStage", NullValueHandling = NullValueHandling.Ignore)]
		public string LifeCycleStage { get; set; }

		[JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string RootEntityGuid { get; set; }
	}
}
