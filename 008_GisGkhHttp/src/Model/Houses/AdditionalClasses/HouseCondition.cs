/*
 * HouseCondition maps one JSON entry whose keys are all marked NullValueHandling.Ignore, so
 * Newtonsoft skips null values both when reading and when writing.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class HouseCondition
	{
		/// <summary>
		/// The bool? type lets a missing or null actual stay null instead of turning into false.
		/// </summary>
		[JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Actual { get; set; }

		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }

		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public string CreateDate { get; set; }

		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public string Guid { get; set; }

		/// <summary>
		/// A member named HouseCondition would clash with the class name in C#, so this one is
		/// HouseConditionName, and JsonProperty binds it to the houseCondition key.
		/// </summary>
		[JsonProperty("houseCondition", NullValueHandling = NullValueHandling.Ignore)]
		public string HouseConditionName { get; set; }

		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public string LastUpdateDate { get; set; }

		[JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
		public string RootEntityGuid { get; set; }
	}
}
