/*
 * Okei maps a JSON entry nested under the okei key of a MunicipalResource, mixing typed string,
 * bool and int members with several untyped object ones.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class Okei
	{
		/// <summary>
		/// Actual, FromOkei and HasChildren are non-nullable bools, so absent keys read as false
		/// and JSON nulls throw on deserialization.
		/// </summary>
		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("comment")]
		public object Comment { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("description")]
		public object Description { get; set; }

		[JsonProperty("existingEntry")]
		public object ExistingEntry { get; set; }

		[JsonProperty("fromOkei")]
		public bool FromOkei { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("hasChildren")]
		public bool HasChildren { get; set; }

		[JsonProperty("internationalCodeName")]
		public string InternationalCodeName { get; set; }

		[JsonProperty("internationalSymbolName")]
		public string InternationalSymbolName { get; set; }

		[JsonProperty("lastUpdateDate")]
		public string LastUpdateDate { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("nationalCodeName")]
		public string NationalCodeName { get; set; }

		[JsonProperty("nationalSymbolName")]
		public string NationalSymbolName { get; set; }

		/// <summary>
		/// ParentGuid is a string, while RootEntityGuid below is object, unlike the string
		/// RootEntityGuid in the other classes.
		/// </summary>
		[JsonProperty("parentGuid")]
		public string ParentGuid { get; set; }

		/// <summary>
		/// Podrazdel is a non-nullable int, so a missing key reads as 0 and a JSON null throws.
		/// </summary>
		[JsonProperty("podrazdel")]
		public int Podrazdel { get; set; }

		[JsonProperty("removalReason")]
		public object RemovalReason { get; set; }

		[JsonProperty("rootEntityGuid")]
		public object RootEntityGuid { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }
	}
}
