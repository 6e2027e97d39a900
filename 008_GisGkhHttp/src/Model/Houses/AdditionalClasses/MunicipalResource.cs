/*
 * MunicipalResource is one element of Device.MunicipalResources, mapping a JSON resource entry
 * that includes a nested Okei object.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class MunicipalResource
	{
		/// <summary>
		/// Actual and CanLinkWithDevice are non-nullable bools, so missing keys read as false and
		/// JSON nulls make deserialization throw.
		/// </summary>
		[JsonProperty("actual")]
		public bool Actual { get; set; }

		[JsonProperty("canLinkWithDevice")]
		public bool CanLinkWithDevice { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastUpdateDate")]
		public string LastUpdateDate { get; set; }

		[JsonProperty("linkExists")]
		public object LinkExists { get; set; }

		[JsonProperty("municipalResourceName")]
		public string MunicipalResourceName { get; set; }

		[JsonProperty("okei")]
		public Okei Okei { get; set; }

		[JsonProperty("rootEntityGuid")]
		public string RootEntityGuid { get; set; }

		[JsonProperty("shortName")]
		public string ShortName { get; set; }

		/// <summary>
		/// SortOrder is declared as string, so ordering by it compares text, where "10" sorts
		/// before "9".
		/// </summary>
		[JsonProperty("sortOrder")]
		public string SortOrder { get; set; }
	}
}
